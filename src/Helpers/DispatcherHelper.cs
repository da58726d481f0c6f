using System.Windows.Threading;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
  public static class DispatcherHelper
  {
    /// <summary>
    /// The UI thread's dispatcher. Like UITaskFactory.Factory, it stays null until startup assigns
    /// it.
    /// </summary>
    public static Dispatcher Dispatcher;
  }
}
