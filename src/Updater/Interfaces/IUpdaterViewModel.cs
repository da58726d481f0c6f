/*
 * Declares an update runner that starts synchronously or asynchronously and can be cancelled. It
 * reports CurrentStep and CurrentStatus as read-only strings and raises events for actions,
 * download and decompression progress, and download completion.
 */
using LORRIVEX.Framework.Updater;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.Validation;
using System.ComponentModel;
using System.Threading.Tasks;

namespace LORRIVEX.Framework.UI.ViewModels.Updater.Interfaces
{
  public interface IUpdaterViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Events

    event UpdateActionEventHandler UpdateAction;

    event DecompressProgressEventHandler DecompressProgress;

    event DownloadProgressEventHandler DownloadProgress;

    event UpdateDownloadFinishedEventHandler UpdateDownloadFinished;

    #endregion Events

    #region Public properties

    string CurrentStep { get; }

    string CurrentStatus { get; }

    #endregion Public properties

    #region Public methods

    void CancelUpdate();

    void StartUpdate();

    Task StartUpdateAsync();

    /// <summary>
    /// The package description comes back from a method rather than from a property.
    /// </summary>
    string GetPackageDescriptionText();

    #endregion Public methods
  }
}
