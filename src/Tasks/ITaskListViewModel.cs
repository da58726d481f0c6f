/*
 * Declares a task list view model over a SyncObservableCollection of ITask with a settable
 * selection, an AllowEdit flag, and Edit, Save, SaveAsync and Cancel.
 */
using LORRIVEX.Framework.Collections;
using LORRIVEX.Framework.Tasks;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.Validation;
using System.ComponentModel;
using System.Threading.Tasks;

namespace LORRIVEX.Framework.UI.ViewModels.Tasks
{
  public interface ITaskListViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Public properties

    bool AllowEdit { get; }

    ITask SelectedTask { get; set; }

    /// <summary>
    /// Get-only, so the collection instance is fixed while its contents can change.
    /// </summary>
    SyncObservableCollection<ITask> Tasks { get; }

    #endregion Public properties

    #region Public methods

    void Edit();

    void Save();

    Task SaveAsync();

    void Cancel();

    #endregion Public methods
  }
}
