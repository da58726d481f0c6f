/*
 * Base for every time definition. It holds the record id that the recurrence strings embed, the
 * interval Type set by each subclass constructor, and a StartDate that starts at the creation time
 * and raises change notification. Subclasses supply RecurrenceInfo and usually override RawValue
 * to encode and decode their own fields.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Scheduler.TimeDefinitions
{
	#region Using Directives

	using System;
	using System.ComponentModel.DataAnnotations;

	using LORRIVEX.Framework.Scheduler.Entities;
	using LORRIVEX.Framework.UI.ViewModels.Scheduler.Interfaces;

	#endregion //Using Directives

	public abstract class TimeDefinitionViewModel : ViewModelBase, ITimeDefinitionViewModel
	{
		/// <summary>
		/// Inserted as the Id attribute of each recurrence string.
		/// </summary>
		protected Guid _recordId;
		public abstract string RecurrenceInfo { get; set; }


		public SchedulerDefinitionIntervalTypes Type { get; protected set; }
		public String DisplayName
		{
			get
			{
				// Reads the DisplayAttribute on the enum member named by Type; a member without
				// that attribute makes the [0] index throw.
				return (this.Type.GetType().GetField(this.Type.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false)[0] as DisplayAttribute).GetName();
			}
		}
		public virtual String RawValue { get; set; }
		/// <summary>
		/// A new definition starts at the moment the instance is created.
		/// </summary>
		protected DateTime _startDate = DateTime.Now;
		public DateTime StartDate
		{
			get
			{
				return _startDate;
			}
			set
			{
				// Assigning the same value raises no StartDate change event.
				if (value != _startDate)
				{
					_startDate = value;
					this.OnPropertyChanged("StartDate");
				}
			}
		}

		public TimeDefinitionViewModel(Guid id)
		{
			_recordId = id;
		}
	}
}
