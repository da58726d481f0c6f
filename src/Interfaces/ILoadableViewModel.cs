/*
 * Settable loading flag paired with a read-only loading message.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Interfaces
{
  public interface ILoadableViewModel
  {
    bool IsLoading { get; set; }
    string LoadingMessage { get; }
  }
}
