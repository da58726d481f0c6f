/*
 * Shows one recorded run of a scheduled definition as a read-only entry beside the editable
 * definitions. FillWithDto copies the run's id, definition, result, times and success flag, and
 * resolves the stored Subject and Description keys into localized text through a resource manager.
 * Interface members that a past run has no use for return null, empty or false, and SaveAsync and
 * ExecuteAsync finish at once without doing anything.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Scheduler
{
	#region Using Directives

	using System;
	using System.Resources;
	using System.Threading.Tasks;
	using System.Windows.Controls;
	using System.Windows.Media.Imaging;

	using LORRIVEX.Framework.Resources;
	using LORRIVEX.Framework.Scheduler.Dtos;
	using LORRIVEX.Framework.Scheduler.Entities;
	using LORRIVEX.Framework.Scheduler.Interfaces;
	using LORRIVEX.Framework.UI.ViewModels.Scheduler.Interfaces;

	#endregion //Using Directives

	public class SchedulerTaskViewModel : ViewModelBase, ISchedulerViewModel
	{
		#region Properties

		private ISchedulerClientManager _schedulerManager;
		private SchedulerTaskDto _schedulerTaskDto;
		/// <summary>
		/// A past run has no editor control.
		/// </summary>
		public Control SchedulerControl
		{
			get { return null; }
		}
		//Dependency ID
		public Guid RecordId { get; protected set; }
		public Int32 Id { get; set; }
		public SchedulerDefinitionDto Definition { get; set; }
		public Object Result { get; set; }
		public Boolean WasSuccessful { get; set; }
		public String AdditionalData { get; set; }
		public String RecurrenceInfo
		{
			get { return String.Empty; }
		}
		public DateTime StartTime { get; protected set; }
		public DateTime EndTime { get; protected set; }
		private String _subject = String.Empty;
		public String Subject
		{
			get { return _subject; }
			set
			{
				if (_subject != value)
				{
					_subject = value;
					this.OnPropertyChanged("Subject");
				}
			}
		}
		public Int32 Status { get; protected set; }
		public String Description { get; protected set; }
		public Int32 EventType { get; protected set; }
		public Boolean IsReadOnly { get; protected set; }
		public Boolean AllowDelete { get; protected set; }
		public Boolean AllowExecuteNow { get; protected set; }
		public ISchedulerClientManager SchedulerManager { get { return _schedulerManager; } }

		/// <summary>
		/// Null when the run carries no definition; otherwise the interval type of that definition.
		/// </summary>
		public SchedulerDefinitionIntervalTypes? Type
		{
			get
			{
				SchedulerDefinitionIntervalTypes? ret = null;
				if (this.Definition != null)
				{
					ret = Definition.Type;
				}
				return ret;
			}
		}

		public BitmapImage Image { get { return null; } }
		public String Content { get { return String.Empty; } }

		#endregion 

		public SchedulerTaskViewModel(ISchedulerClientManager manager)
		{
			_schedulerManager = manager;
            // A placeholder id that FillWithDto replaces with the definition's id, or with
            // Guid.Empty when there is none.
            this.RecordId = Guid.NewGuid();
			// Runs are shown as read-only single events that cannot be deleted or started from
			// here.
			this.IsReadOnly = true;
			this.EventType = 0;
			this.AllowDelete = false;
			this.AllowExecuteNow = false;
		}

		public void FillWithDto(SchedulerTaskDto dto)
		{
			_schedulerTaskDto = dto;
			this.Id = dto.Id;
			this.Definition = dto.Definition;
			if (dto.Definition != null)
			{
				this.RecordId = dto.Definition.RecordId;
			}
			else
			{
				this.RecordId = Guid.Empty;
			}
			this.Result = dto.Result;
			this.AdditionalData = dto.AdditionalData;

			// Looks up the same LocalizableStrings resources by name, because the DTO stores
			// resource keys rather than display text.
			var resourceManager = new ResourceManager("LORRIVEX.Framework.Resources.LocalizableStrings", typeof(LocalizableStrings).Assembly);
			try
			{
				// A null key makes GetString throw ArgumentNullException and lands in the
				// fallback; a key with no entry returns null, so Subject becomes null instead.
				this.Subject = resourceManager.GetString(dto.Subject);
			}
			catch
			{
				this.Subject = LocalizableStrings.scheduler_unknowntask;
			}
			try
			{
				this.Description = resourceManager.GetString(dto.Description);
			}
			catch
			{
				this.Description = String.Empty;
			}

			this.StartTime = dto.ExecutionStarted;
			this.EndTime = dto.ExecutionEnded;
			this.AdditionalData = dto.AdditionalData;
			this.WasSuccessful = dto.WasSuccessful;
			// Status is 12 for a successful run and 13 otherwise.
			this.Status = dto.WasSuccessful ? 12 : 13;

		}

		public ISchedulerViewModel Clone(Guid guid)
		{
			// A past run cannot be copied, so Clone always returns null.
			return null;
		}

		/// <summary>
		/// A past run is read-only: there is nothing to save.
		/// </summary>
		public Task<Boolean> SaveAsync()
		{
			return Task.FromResult(false);
		}

		/// <summary>
		/// A past run can't be executed again: this does nothing.
		/// </summary>
		public Task ExecuteAsync()
		{
			return Task.FromResult(0);
		}
	}
}
