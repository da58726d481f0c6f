/*
 * Sender-plus-arguments delegate carrying MessageHandlingEventArgs and returning nothing.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Licencing.Interfaces
{
  public delegate void MessageHandlingEventHandler(object sender, MessageHandlingEventArgs e);
}
