/*
 * Serves as the base for task list view models that edit a copy of the selected task. Assigning
 * SelectedTask stores a shallow clone made by reflection, so edits leave the item in Tasks
 * untouched until a derived class saves them. Edit turns on AllowEdit only for a configurable
 * task. Cancel reselects the matching item from Tasks by TaskId, which discards the unsaved edits,
 * and turns editing off.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using LORRIVEX.Framework.Collections;
using LORRIVEX.Framework.Tasks;

namespace LORRIVEX.Framework.UI.ViewModels.Tasks
{
    public abstract class TaskListViewModelBase : ViewModelBase, ITaskListViewModel
    {
        private bool _allowEdit;
        private ITask _selectedTask;

        public bool AllowEdit
        {
            get
            {
                return _allowEdit;
            }

            protected set
            {
                if (_allowEdit != value)
                {
                    _allowEdit = value;
                    OnPropertyChanged(false, "AllowEdit");
                }
            }
        }
        public ITask SelectedTask
        {
            get
            {
                return _selectedTask;
            }

            set
            {
                if (value != _selectedTask)
                {
                    if (value != null)
                    {
                        // Because a clone is stored, assigning the same task again fails the
                        // reference check and makes a new clone.
                        _selectedTask = this.CloneTask(value);
                    }
                    else
                    {
                        _selectedTask = null;
                    }

                    OnPropertyChanged(false, "SelectedTask");
                }
            }
        }
        public SyncObservableCollection<ITask> Tasks { get; protected set; }

        protected ITask CloneTask(ITask value)
        {
            // The task's runtime type needs a public parameterless constructor. Only public
            // properties whose CanWrite is true are copied, and reference-typed values are shared
            // with the source.
            Type type = value.GetType();
            PropertyInfo[] properties = type.GetProperties();
            object clone = Activator.CreateInstance(type);
            for (int i = 0; i < properties.Length; i++)
            {
                if (properties[i].CanWrite)
                {
                    properties[i].SetValue(clone, properties[i].GetValue(value));
                }
            }
            return (ITask)clone;
        }

        public virtual void Edit()
        {
            if (SelectedTask != null && SelectedTask.Configurable)
            {
                AllowEdit = true;
            }
        }

        public virtual void Cancel()
        {
            // First throws if SelectedTask is null or if no item in Tasks has its TaskId. The
            // found item is then cloned again by the setter.
            SelectedTask = Tasks.First(x => x.TaskId == SelectedTask.TaskId);
            AllowEdit = false;
        }

        public async Task SaveAsync()
        {
            // The derived Save runs on a thread-pool thread.
            await Task.Run(()=> this.Save());
        }

        public abstract void Save();
    }
}
