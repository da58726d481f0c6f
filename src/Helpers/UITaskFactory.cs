/*
 * Shared TaskFactory slot that stays null until some code assigns it.
 */
using System.Threading.Tasks;
using System.Windows.Threading;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
  public static class UITaskFactory
  {
    public static TaskFactory Factory;
  }
}
