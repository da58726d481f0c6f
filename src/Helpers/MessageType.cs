/*
 * Five message kinds; Info is zero, so it is the default.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
  public enum MessageType
  {
    Info,

    Warning,

    Error,

    WarningQuestion,

    Question
  }
}
