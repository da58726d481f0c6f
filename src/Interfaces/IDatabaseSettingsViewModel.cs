/*
 * Declares a view model for database name, location and optional credentials, with synchronous and
 * asynchronous Save plus Cancel.
 */
using LORRIVEX.Framework.Validation;
using System.ComponentModel;
using System.Threading.Tasks;

namespace LORRIVEX.Framework.UI.ViewModels.Interfaces
{
  public interface IDatabaseSettingsViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Public properties

    string DatabaseName { get; set; }

    string DatabaseLocation { get; set; }

    /// <summary>
    /// Username and Password stay settable whatever UseCredentials holds; the interface does not
    /// link them.
    /// </summary>
    bool UseCredentials { get; set; }

    string Username { get; set; }

    string Password { get; set; }

    #endregion Public properties

    #region Public methods

    void Save();

    Task SaveAsync();

    void Cancel();

    #endregion Public methods
  }
}
