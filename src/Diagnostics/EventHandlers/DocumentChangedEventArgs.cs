using System;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers
{
    public class DocumentChangedEventArgs : EventArgs
    {
    }
}
