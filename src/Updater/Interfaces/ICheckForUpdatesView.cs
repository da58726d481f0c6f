/*
 * View contract exposing a single read-only CheckForUpdatesResult.
 */
using LORRIVEX.Framework.Updater;

namespace LORRIVEX.Framework.UI.ViewModels.Updater.Interfaces
{
  public interface ICheckForUpdatesView
  {
    #region Public properties

    CheckForUpdatesResult Result { get; }

    #endregion Public properties
  }
}
