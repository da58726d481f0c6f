/*
 * Shows scheduled tasks and scheduler definitions for a time window in one observable collection
 * and tracks the selected entry. A refresh fetches the tasks between StartingTime and EndTime, and
 * all definitions, from the client manager. It then rebuilds the collection on the dispatcher
 * thread. Tasks become SchedulerTaskViewModel items. Each definition is built by cloning the
 * prototype registered for its DTO's runtime type. A refresh runs on demand through
 * RefreshDataAsync and also whenever the manager raises SchedulerModifiedEvent. Only a selected
 * definition can be deleted, and only with the delete permission.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using LORRIVEX.Framework.Collections;
using LORRIVEX.Framework.Scheduler.Interfaces;
using LORRIVEX.Framework.UI.ViewModels.Helpers;
using LORRIVEX.Framework.UI.ViewModels.Scheduler.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels.Scheduler
{
    public class SchedulerViewViewModel : ViewModelBase
    {
        protected ISchedulerViewModel _selectedViewModel;
        protected ISchedulerClientManager _schedulerManager;
        private bool _allowDeleteDefinition;
        /// <summary>
        /// These are prototypes keyed by definition DTO type. RefreshData clones a prototype for
        /// each record instead of adding the prototype itself.
        /// </summary>
        public Dictionary<Type, ISchedulerViewModel> AvailableDefinitions { get { return _availableDefinitions; } }

        public ObservableCollection<ISchedulerViewModel> SchedulerViewModelCollection { get; protected set; }
        public ISchedulerViewModel SelectedViewModel
        {
            get
            {
                return _selectedViewModel;
            }

            set
            {
                if (_selectedViewModel != value)
                {
                    _selectedViewModel = value;

                    // Only definitions can be deleted. A selected task, or no selection, turns the
                    // flag off.
                    if (_selectedViewModel != null && _selectedViewModel is SchedulerDefinitionViewModel)
                    {
                        AllowDeleteDefinition = true;
                    }
                    else
                    {
                        AllowDeleteDefinition = false;
                    }
                    OnPropertyChanged("SelectedViewModel");
                }
            }
        }

        public DateTime StartingTime { get; set; }
        public DateTime EndTime { get; set; }

        public ISchedulerClientManager SchedulerManager { get { return _schedulerManager; } }

        public List<String> AvailableCleanTables { get; set; }
        public Dictionary<String, String> AvailableCleanTablesColumns { get; set; }

        public bool AllowDeleteDefinition
        {
            get
            {
                // The stored flag follows the selection, and the permission is read again on every
                // get, so both must hold.
                return _allowDeleteDefinition && _schedulerManager.SchedulerPermissions.AllowSchedulerViewDelete;
            }

            set
            {
                if (_allowDeleteDefinition != value)
                {
                    _allowDeleteDefinition = value;
                    OnPropertyChanged("AllowDeleteDefinition");
                }
            }
        }
        public bool AllowCreateDefinition
        {
            get
            {
                return _schedulerManager.SchedulerPermissions.AllowSchedulerViewAdd;
            }
        }
        
        public bool AllowModifyDefinition
        {
            get
            {
                return _schedulerManager.SchedulerPermissions.AllowSchedulerViewModify;
            }
        }

        /// <summary>
        /// By default this follows the add permission. Derived classes may override it.
        /// </summary>
        public virtual bool ShowSqlBackup
        {
            get
            {
                return _schedulerManager.SchedulerPermissions.AllowSchedulerViewAdd;
            }
        }
        
        public virtual bool ShowCleanTable
        {
            get
            {
                return _schedulerManager.SchedulerPermissions.AllowSchedulerViewAdd;
            }
        }


        /// <summary>
        /// The constructor replaces this empty dictionary with the caller's instance itself, so
        /// later changes the caller makes to that dictionary are seen here.
        /// </summary>
        protected Dictionary<Type, ISchedulerViewModel> _availableDefinitions = new Dictionary<Type, ISchedulerViewModel>();
        /// <summary>
        /// This lock keeps a refresh from RefreshDataAsync and one from SchedulerModifiedEvent from
        /// rebuilding the collection at the same time.
        /// </summary>
        private object _syncObject=new object();

        public SchedulerViewViewModel(ISchedulerClientManager manager, Dictionary<Type, ISchedulerViewModel> availableDefinitions)
        {
            _schedulerManager = manager;
            SchedulerViewModelCollection = new ObservableCollection<ISchedulerViewModel>();
            // Each SchedulerModifiedEvent runs RefreshData synchronously on the thread that raised
            // the event.
            _schedulerManager.SchedulerModifiedEvent += OnSchedulerChanged;
            _availableDefinitions = availableDefinitions;
        }

        public async Task RefreshDataAsync()
        {
            await Task.Run(()=> this.RefreshData());
        }
        
        public async Task<Boolean> DeleteSchedulerDefinitionAsync()
        {
            return await Task.Run(()=> this.DeleteSchedulerDefinition());
        }

        private void OnSchedulerChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void RefreshData()
        {
            try
            {
                IsLoading = true;

                // StartingTime and EndTime are read at this moment. Until they are set, both are
                // DateTime.MinValue.
                var tasks = _schedulerManager.GetTasks(StartingTime, EndTime);
                var definitions=_schedulerManager.GetDefinitions();

                // When tasks is null, the collection is left as it was, but the notification below
                // is still raised.
                if (tasks != null)
                {
                    lock (_syncObject)
                    {
                        // Invoke blocks until the UI thread has run the rebuild, because the bound
                        // ObservableCollection must be changed on that thread. Holding the lock
                        // across the call keeps two refreshes from interleaving Clear and Add.
                        DispatcherHelper.Dispatcher.Invoke(() =>
                        {
                            SchedulerViewModelCollection.Clear();
                            foreach (var task in tasks)
                            {
                                var viewModel = new SchedulerTaskViewModel(_schedulerManager);
                                viewModel.FillWithDto(task);
                                SchedulerViewModelCollection.Add(viewModel);
                            }
                            foreach (var definition in definitions)
                            {
                                ISchedulerViewModel viewModel;
                                // Lookup uses the exact runtime type, so a DTO whose type has no
                                // entry, including a subclass of a registered type, is skipped
                                // silently.
                                _availableDefinitions.TryGetValue(definition.GetType(), out viewModel);
                                if (viewModel != null)
                                {
                                    // Each record gets its own clone carrying the record's id,
                                    // filled from its DTO. A prototype whose runtime type does not
                                    // derive from SchedulerDefinitionViewModel gets null from the
                                    // 'as' cast, and the call on it then throws.
                                    viewModel = viewModel.Clone(definition.RecordId);
                                    (viewModel as SchedulerDefinitionViewModel).FillWithDto(definition);
                                    SchedulerViewModelCollection.Add(viewModel);
                                }
                            }
                        });
                    }
                }
                OnPropertyChanged("SchedulerViewModelCollection");
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown inside the dispatcher call, is reported
                // through the message service instead of being rethrown, so RefreshDataAsync still
                // completes normally.
                MessageServiceHelper.RegisterMessage(ex);
            }
            finally
            {
                // The finally block clears the loading flag on both success and failure.
                IsLoading = false;
            }
        }

        private Boolean DeleteSchedulerDefinition()
        {
            Boolean hasBeenDeleted = false;
            // The method returns false without calling the manager when a task is selected or
            // nothing is. The collection is not changed here. It changes at a later refresh, such
            // as one triggered by SchedulerModifiedEvent.
            if (SelectedViewModel != null && SelectedViewModel is SchedulerDefinitionViewModel)
            {
                hasBeenDeleted = _schedulerManager.DeleteSchedulerDefinition(SelectedViewModel.RecordId);
            }

            return hasBeenDeleted;
        }
    }
}
