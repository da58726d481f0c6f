/*
 * Declares an update check yielding a CheckForUpdatesResult either directly or as a Task, over the
 * shared view model, loading and validation interfaces.
 */
using LORRIVEX.Framework.Updater;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.Validation;
using System.ComponentModel;
using System.Threading.Tasks;

namespace LORRIVEX.Framework.UI.ViewModels.Updater.Interfaces
{
  public interface ICheckForUpdatesViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Public methods

    CheckForUpdatesResult CheckForUpdates();

    Task<CheckForUpdatesResult> CheckForUpdatesAsync();

    #endregion Public methods
  }
}
