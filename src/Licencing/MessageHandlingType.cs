/*
 * Three message kinds; Information is zero, so it is the default.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Licencing
{
  public enum MessageHandlingType
  {
    Information,
    Question,
    Error
  }
}
