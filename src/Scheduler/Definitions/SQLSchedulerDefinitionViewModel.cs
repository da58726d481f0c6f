/*
 * Edits a scheduled SQL backup job: a target path and a number of backups to keep, on top of the
 * shared schedule settings. It follows the same cycle as CleanDatabaseDefinitionViewModel.
 * FillWithDto loads a stored definition and passes its schedule string to SelectedTimeDefinition,
 * and ToDto rebuilds a DTO from the current values. Save hands that DTO to the manager and adopts
 * its id once it is accepted, and Execute sends it for an immediate run.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Scheduler.Definitions
{
	#region Using directives

	using System;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Controls;
	using System.Windows.Media.Imaging;

	using LORRIVEX.Framework.Resources;
	using LORRIVEX.Framework.Scheduler.Dtos;
	using LORRIVEX.Framework.Scheduler.Entities;
	using LORRIVEX.Framework.Scheduler.Interfaces;
	using LORRIVEX.Framework.UI.ViewModels.Scheduler.Interfaces;
	using LORRIVEX.Logging;

	#endregion //Using directives

	public class SQLSchedulerDefinitionViewModel : SchedulerDefinitionViewModel
	{
		#region Properties

		private Control _schedulerControl;
		public override Control SchedulerControl
		{
			get { return _schedulerControl; }
		}
		/// <summary>
		/// Neither BackupsToStore nor Path is set by the constructor, so a new definition starts
		/// with 0 and null; neither raises change notification.
		/// </summary>
		public Int32 BackupsToStore { get; set; }
		public String Path { get; set; }

		public override BitmapImage Image { get { return new BitmapImage(new Uri("pack://application:,,,/LORRIVEX.Framework.UI.WPF;component/Resources/sql_16x16.png", UriKind.RelativeOrAbsolute)); } }
		public override string Content { get { return LocalizableStrings.scheduler_sqlbackup; } }


		#endregion

		public SQLSchedulerDefinitionViewModel(ISchedulerClientManager manager, Guid recordId, Control control)
			: base(manager, recordId)
		{
			this.Subject = LocalizableStrings.scheduler_sqlbackup_subject;
			this.Description = LocalizableStrings.scheduler_sqlbackup_description;
			_schedulerControl = control;
		}

		public async Task<Boolean> SaveAsync()
		{
			// Save runs on a thread-pool thread; because it catches and logs its own failures, the
			// task completes with false instead of faulting.
			return await Task.Run(() =>
			{
				return this.Save();
			});
		}

		#region ISchedulerDefinitionVM Members

		public override void FillWithDto(SchedulerDefinitionDto dto)
		{
			_shedulerDefinition = dto;

			this.RecordId = dto.RecordId;
			this.LastExecution = dto.LastExecution;
			// Throws InvalidOperationException if no available time definition matches the DTO's
			// Type.
			this.SelectedTimeDefinition = this.AvailableDefinitions.First(x => x.Type == dto.Type);
			// Parsing the stored schedule string sets the time definition's StartDate and fields
			// before the start and end times are read from it.
			this.SelectedTimeDefinition.RawValue = dto.Value;
			this.EndTime = this.SelectedTimeDefinition.StartDate;
			this.StartTime = this.SelectedTimeDefinition.StartDate;
			this.IsEnabled = dto.IsEnabled;
			// A special day has an empty recurrence string and becomes a single event (0); every
			// other schedule becomes recurring (1).
			this.EventType = String.IsNullOrWhiteSpace(this.SelectedTimeDefinition.RecurrenceInfo) ? 0 : 1;
			// Type and Value are copied from the DTO, as they mirror the selected time definition.
			this.Type = dto.Type;
			this.Value = dto.Value;
			this.DurationType = dto.DurationType;
			this.DurationValue = dto.DurationValue;

			// A DTO that is not a SQLBackupSchedulerDefinitionDto makes the cast null and this
			// line throw NullReferenceException.
			this.Path = (dto as SQLBackupSchedulerDefinitionDto).Path;
			this.BackupsToStore = (dto as SQLBackupSchedulerDefinitionDto).BackupsToStore;
			this.OnPropertyChanged("StartTime");

			// Clearing _isNew makes ToDto keep this RecordId and LastExecution instead of
			// generating new ones.
			_isNew = false;
		}
		public override SchedulerDefinitionDto ToDto()
		{
			SQLBackupSchedulerDefinitionDto dto = new SQLBackupSchedulerDefinitionDto();
			// Until the first successful save each call draws a new Guid, so repeated ToDto or
			// Execute calls do not share an id.
			if (_isNew)
			{
				dto.RecordId = Guid.NewGuid();
				// The first LastExecution is one day before the start date, for example 22:00 on
				// the previous day for a start at 22:00.
				dto.LastExecution = this.SelectedTimeDefinition.StartDate.AddDays(-1);
			}
			else
			{
				dto.RecordId = this.RecordId;
				dto.LastExecution = this.LastExecution;
			}
			dto.StartDate = this.SelectedTimeDefinition.StartDate;
			dto.Type = this.SelectedTimeDefinition.Type;
            dto.Value = this.SelectedTimeDefinition.RawValue;
			dto.DurationType = this.DurationType;
			dto.DurationValue = this.DurationValue;
			dto.IsEnabled = this.IsEnabled;
			dto.Path = this.Path;
			dto.BackupsToStore = this.BackupsToStore;
			return dto;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Failures are logged and reported as false; the state is updated only after a successful
		/// save, and from then on a save updates the stored definition.
		/// </summary>
		protected override bool Save()
		{
			Boolean ret = false;
			try
			{
				var dto = this.ToDto() as SQLBackupSchedulerDefinitionDto;
				// A false answer from the manager leaves every field untouched and the view model
				// still new.
				if (this.SchedulerManager.SaveDefinition(dto))
				{
					_shedulerDefinition = dto;
					this.RecordId = dto.RecordId;
					this.LastExecution = dto.LastExecution;
					_isNew = false;
					ret = true;
				}
			}
			catch (Exception ex)
			{
				ApplicationLogger.LogError(string.Empty, ex);
			}
			return ret;
		}

		protected override void Execute()
		{
			try
			{
				var dto = this.ToDto() as SQLBackupSchedulerDefinitionDto;
				// The DTO is built from the current values, so unsaved edits take part in the run.
				this.SchedulerManager.ExecuteDefinition(dto);
			}
			catch (Exception ex)
			{
				// Rethrows with the localized message of the backup task, keeping the cause.
				throw new ApplicationException(LocalizableStrings.scheduler_error_executingbackup, ex);
			}
		}
		#endregion //Private Methods

		public override ISchedulerViewModel Clone(Guid guid)
		{
			// Only the manager, control and given id carry over; Path and BackupsToStore return to
			// their defaults.
			return new SQLSchedulerDefinitionViewModel(this.SchedulerManager, guid, this.SchedulerControl);
		}
	}
}
