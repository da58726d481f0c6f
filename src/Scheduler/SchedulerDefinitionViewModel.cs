/*
 * Serves as the base for scheduler definition view models. It holds a definition's interval and
 * duration settings and builds one editor of each of five time-definition kinds for its record. It
 * copies the selected editor's type and raw value into Type and Value. Derived classes supply the
 * control, the image, the content text, DTO conversion, cloning, and the Save and Execute work.
 * SaveAsync and ExecuteAsync run Save and Execute on a thread-pool thread. At construction, the
 * client manager's permissions decide whether delete and execute-now are allowed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using LORRIVEX.Framework.Scheduler.Dtos;
using LORRIVEX.Framework.Scheduler.Entities;
using LORRIVEX.Framework.Scheduler.Interfaces;
using LORRIVEX.Framework.UI.ViewModels.Scheduler.Interfaces;
using LORRIVEX.Framework.UI.ViewModels.Scheduler.TimeDefinitions;

namespace LORRIVEX.Framework.UI.ViewModels.Scheduler
{
    public abstract class SchedulerDefinitionViewModel : ViewModelBase, ISchedulerViewModel
    {
        protected bool _isNew = true;
        protected SchedulerDefinitionDto _shedulerDefinition;
        protected bool _isEnabled = true;
        protected string _subject = String.Empty;
        private ITimeDefinitionViewModel _selectedTimeDefinition;

        public Guid RecordId { get; protected set; }
        /// <summary>
        /// By default this returns the instance itself. Derived classes may override it.
        /// </summary>
        public virtual ISchedulerViewModel Definition => this;
        public ISchedulerClientManager SchedulerManager { get; private set; }

        public SchedulerDefinitionIntervalTypes? Type { get; set; }
        public String Value { get; set; }
        public SchedulerDefinitionDurationTypes DurationType { get; set; }
        public String DurationValue { get; set; }
        public abstract Control SchedulerControl { get; }
        public abstract BitmapImage Image { get; }
        public abstract string Content { get; }
        public abstract void FillWithDto(SchedulerDefinitionDto dto);
        public abstract SchedulerDefinitionDto ToDto();
        public abstract ISchedulerViewModel Clone(Guid guid);
        public System.Collections.Generic.IEnumerable<ITimeDefinitionViewModel> AvailableDefinitions { get; protected set; }

        public ITimeDefinitionViewModel SelectedTimeDefinition
        {
            get
            {
                return _selectedTimeDefinition;
            }

            set
            {
                // Assigning the editor that is already selected does nothing, so Type and Value
                // keep their values and no notification is raised.
                if (_selectedTimeDefinition != value)
                {
                    _selectedTimeDefinition = value;
                    // Type and Value are recomputed only when the selection changes. Selecting
                    // null clears both.
                    Type = (_selectedTimeDefinition != null)?_selectedTimeDefinition.Type:(SchedulerDefinitionIntervalTypes?)null;
                    Value = (_selectedTimeDefinition != null) ? _selectedTimeDefinition.RawValue : null;
                    OnPropertyChanged("SelectedTimeDefinition");
                }
            }
        }

        public String RecurrenceInfo
        {
            get
            {
                String recurrenceInfo = String.Empty;
                // With no editor selected, the getter returns an empty string rather than null.
                if (SelectedTimeDefinition != null)
                {
                    recurrenceInfo = SelectedTimeDefinition.RecurrenceInfo;
                }
                return recurrenceInfo;
            }

            protected set
            {
                // The setter writes through to the selected editor, so it needs one. With none
                // selected, the assignment throws NullReferenceException.
                SelectedTimeDefinition.RecurrenceInfo=value;
            }
        }

        public DateTime StartTime { get; protected set; }
        public DateTime EndTime { get; protected set; }
        public DateTime LastExecution { get; set; }

        public virtual string Subject
        {
            get
            {
                return _subject;
            }

            set
            {
                // The notification fires only when the subject actually changes.
                if (_subject != value)
                {
                    _subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }

        public virtual int Status { get; protected set; }
        public virtual string Description { get; protected set; }

        public int EventType { get; protected set; }
        public bool IsReadOnly { get; protected set; }
        public bool AllowDelete { get; protected set; }
        public virtual bool AllowExecuteNow { get; protected set; }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }

            protected set
            {
                // Unlike Subject, this setter notifies even when the value is unchanged.
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public SchedulerDefinitionViewModel(ISchedulerClientManager manager, Guid recordId)
        {
            SchedulerManager = manager;

            // All five editors share the same record id. The first one, the days-interval editor,
            // becomes the initial selection, and through the SelectedTimeDefinition setter this
            // also sets Type and Value.
            var availableDefinitions = new System.Collections.Generic.List<ITimeDefinitionViewModel>();
            availableDefinitions.Add(new DaysIntervalViewModel(recordId));
            availableDefinitions.Add(new DaysOfWeekViewModel(recordId));
            availableDefinitions.Add(new HourIntervalViewModel(recordId));
            availableDefinitions.Add(new MonthlyIntervalViewModel(recordId));
            availableDefinitions.Add(new SpecialDayViewModel(recordId));

            AvailableDefinitions = availableDefinitions;
            SelectedTimeDefinition=AvailableDefinitions.First();

            Status = 11;

            IsReadOnly = false;
            // These permissions are read once, here. Execute-now follows the modify permission. A
            // null manager throws at this point.
            AllowDelete = manager.SchedulerPermissions.AllowSchedulerViewDelete;
            AllowExecuteNow = manager.SchedulerPermissions.AllowSchedulerViewModify;
        }
        
        public async Task<Boolean> SaveAsync()
        {
            // Save runs on a thread-pool thread and its result is returned. An exception thrown by
            // Save surfaces when the task is awaited.
            return await Task.Run(()=> this.Save());
        }

        public async Task ExecuteAsync()
        {
            await Task.Run(()=> this.Execute());
        }

        /// <summary>
        /// When it is reached through SaveAsync, this runs off the UI thread.
        /// </summary>
        protected abstract bool Save();
        protected abstract void Execute();
    }
}
