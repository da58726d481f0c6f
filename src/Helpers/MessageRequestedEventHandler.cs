/*
 * Message callback returning MessageResult; the exception argument defaults to null.
 */
using System;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
  public delegate MessageResult MessageRequestedEventHandler(string message, MessageType type, Exception ex = null);
}
