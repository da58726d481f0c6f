/*
 * Edits a scheduled job that deletes entries older than a number of days from a chosen table and
 * column. The constructor takes the table list and the table-to-column map from the manager and
 * preselects the first table. FillWithDto loads a stored definition, handing its schedule string
 * to SelectedTimeDefinition through RawValue. ToDto builds a new DTO from the current values. Save
 * passes that DTO to the manager and adopts its id once it is accepted, and Execute sends the same
 * kind of DTO for an immediate run.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Scheduler.Definitions
{
	#region Using directives

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Controls;
	using System.Windows.Media.Imaging;

	using LORRIVEX.Framework.Resources;
	using LORRIVEX.Framework.Scheduler.Dtos;
	using LORRIVEX.Framework.Scheduler.Entities;
	using LORRIVEX.Framework.Scheduler.Interfaces;
	using LORRIVEX.Framework.UI.ViewModels.Scheduler.Interfaces;
	using LORRIVEX.Framework.UI.ViewModels.Scheduler.TimeDefinitions;
	using LORRIVEX.Logging;

	#endregion //Using directives

	public class CleanDatabaseDefinitionViewModel : SchedulerDefinitionViewModel
	{
		#region Properties

		private String _tableName;
		private String _columnName;
		private Control _schedulerControl;
		public override Control SchedulerControl
		{
			get { return _schedulerControl; }
		}
		/// <summary>
		/// Table names offered for cleaning, read from the manager in the constructor; the first
		/// entry becomes the default TableName.
		/// </summary>
		public List<String> AvailableCleanTables { get; set; }
		/// <summary>
		/// Maps a table name to its column name; the constructor uses it to preselect ColumnName
		/// for the first table.
		/// </summary>
		public Dictionary<String,String> CleanTableColumnsNames { get; set; }
		/// <summary>
		/// Setting TableName does not look up a matching ColumnName; the two are set independently
		/// by the view and by FillWithDto.
		/// </summary>
		public String TableName
		{
			get { return _tableName; }
			set
			{
				if (_tableName != value)
				{
					_tableName = value;
					this.OnPropertyChanged("TableName");
				}
			}
		}
		public String ColumnName
		{
			get { return _columnName; }
			set 
			{
				if (_columnName != value)
				{
					_columnName = value;
					this.OnPropertyChanged("ColumnName");
				}
			}
		}
		/// <summary>
		/// Plain auto-property that raises no change notification; the constructor starts it at 30
		/// and FillWithDto overwrites it.
		/// </summary>
		public Int32 OlderThanDays { get; set; }

		/// <summary>
		/// Each read builds a new BitmapImage from the pack URI of the bundled icon.
		/// </summary>
		public override BitmapImage Image { get { return new BitmapImage(new Uri("pack://application:,,,/LORRIVEX.Framework.UI.WPF;component/Resources/clean_16x16.png", UriKind.RelativeOrAbsolute)); } }
		public override string Content { get { return LocalizableStrings.scheduler_cleandatabase_table; } }

		#endregion

		public CleanDatabaseDefinitionViewModel(ISchedulerClientManager manager, Guid recordId, Control control)
			: base(manager, recordId)
		{
			this.Subject = LocalizableStrings.scheduler_cleanoldentries_subject;
			this.Description = LocalizableStrings.scheduler_cleanoldentries_description;
			this.OlderThanDays = 30;
			this.AvailableCleanTables = manager.AvailableCleanTables;
			this.CleanTableColumnsNames = manager.CleanTableColumnsNames;

			_schedulerControl = control;

			// With an empty table list, TableName and ColumnName stay null; the backing fields are
			// written directly, so construction raises no PropertyChanged.
			if (this.AvailableCleanTables.Count > 0)
			{
				_tableName = this.AvailableCleanTables[0];
				// A table with no entry in the map leaves ColumnName null.
				if (this.CleanTableColumnsNames.ContainsKey(_tableName))
				{
					_columnName = this.CleanTableColumnsNames[_tableName];
				}
			}
		}

		/// <summary>
		/// Runs Save on a thread-pool thread; since Save logs failures and returns false, the
		/// awaited result is false rather than an exception.
		/// </summary>
		public async Task<Boolean> SaveAsync()
		{
			return await Task.Run(() =>
			{
				return this.Save();
			});
		}

		public override void FillWithDto(SchedulerDefinitionDto dto)
		{
			_shedulerDefinition = dto;

			this.RecordId = dto.RecordId;
			this.LastExecution = dto.LastExecution;            
			// First throws InvalidOperationException when no available time definition has the
			// DTO's Type.
			this.SelectedTimeDefinition = this.AvailableDefinitions.First(x => x.Type == dto.Type);
			// Setting RawValue parses the schedule string into the time definition's StartDate and
			// its own fields, which the next lines read back.
			this.SelectedTimeDefinition.RawValue = dto.Value;
			// A definition has no separate end, so both times take the start date.
			this.EndTime = this.SelectedTimeDefinition.StartDate;
			this.StartTime = this.SelectedTimeDefinition.StartDate;
			this.IsEnabled = dto.IsEnabled;
			// An empty recurrence string, as a special day gives, means a single event (0); any
			// other schedule is recurring (1).
			this.EventType = String.IsNullOrWhiteSpace(this.SelectedTimeDefinition.RecurrenceInfo) ? 0 : 1;
			this.Type = dto.Type;
			this.Value = dto.Value;
			this.DurationType = dto.DurationType;
			this.DurationValue = dto.DurationValue;

			// The as cast yields null for a DTO of another type, and reading TableName from it
			// then throws NullReferenceException.
			this.TableName = (dto as CleanDatabaseTableSchedulerDefinitionDto).TableName;
			this.ColumnName = (dto as CleanDatabaseTableSchedulerDefinitionDto).ColumnName;
			this.OlderThanDays = (dto as CleanDatabaseTableSchedulerDefinitionDto).OlderThanDays;
			// StartTime is announced explicitly after all fields are set.
			this.OnPropertyChanged("StartTime");

			// From here on ToDto reuses RecordId and LastExecution instead of generating them.
			_isNew = false;
		}

		public override SchedulerDefinitionDto ToDto()
		{
			CleanDatabaseTableSchedulerDefinitionDto dto = new CleanDatabaseTableSchedulerDefinitionDto();
			// While the view model is new, each call draws a fresh Guid, so an Execute before the
			// first successful save sends an id that Save will not reuse.
			if (_isNew)
			{
				dto.RecordId = Guid.NewGuid();
				// LastExecution is set one day before the start; a start at 08:00 on some day
				// gives 08:00 on the previous day.
				dto.LastExecution = this.SelectedTimeDefinition.StartDate.AddDays(-1);
			}
			else
			{
				dto.RecordId = this.RecordId;
				dto.LastExecution = this.LastExecution;
			}
			dto.StartDate = this.SelectedTimeDefinition.StartDate;
			dto.Type = this.SelectedTimeDefinition.Type;
            // Value carries the time definition's serialized schedule, the same string FillWithDto
            // later feeds back into RawValue.
            dto.Value = this.SelectedTimeDefinition.RawValue;
			dto.DurationType = this.DurationType;
			dto.DurationValue = this.DurationValue;
			dto.IsEnabled = this.IsEnabled;
			dto.ColumnName = this.ColumnName;
			dto.TableName = this.TableName;
			dto.OlderThanDays = this.OlderThanDays;
			return dto;
		}
		

		public override ISchedulerViewModel Clone(Guid guid)
		{
			// The clone gets the given id with the same manager and control, but it starts from
			// constructor defaults and copies none of this instance's settings.
			return new CleanDatabaseDefinitionViewModel(this.SchedulerManager, guid, this.SchedulerControl);
		}

		#region Private Methods

		/// <summary>
		/// Returns false on failure instead of throwing; the DTO is kept and its id and last
		/// execution adopted only after the manager accepts it, so a later save updates it.
		/// </summary>
		protected override bool Save()
		{
			Boolean ret = false;
			try
			{
				var dto = this.ToDto() as CleanDatabaseTableSchedulerDefinitionDto;
				// When the manager returns false, no state changes and the view model stays new.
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
				// The exception is logged with an empty message and swallowed, so callers only see
				// false.
				ApplicationLogger.LogError(string.Empty, ex);
			}
			return ret;
		}

		protected override void Execute()
		{
			try
			{
				// Execute sends the current values, not the last saved DTO.
				var dto = this.ToDto() as CleanDatabaseTableSchedulerDefinitionDto;
				this.SchedulerManager.ExecuteDefinition(dto);
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a localized ApplicationException that keeps the cause.
				throw new ApplicationException(LocalizableStrings.scheduler_error_executingcleaning, ex);
			}
		}

		#endregion private methods
	}
}
