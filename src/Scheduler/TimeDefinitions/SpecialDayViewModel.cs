/*
 * Describes a one-off run at StartDate with no recurrence. The empty RecurrenceInfo is what makes
 * the definition view models treat it as a single event, and RawValue stores only the start date
 * and time.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Scheduler.TimeDefinitions
{
	#region Using Directives

	using System;

	using LORRIVEX.Framework.Scheduler.Entities;
	using LORRIVEX.Framework.Scheduler.Extensions;

	#endregion //Using Directives

	public class SpecialDayViewModel : TimeDefinitionViewModel
	{
		public override string RecurrenceInfo
		{
			get
			{
				return String.Empty;
			}
			set
			{
			}
		}

		public override string RawValue
		{
			get
			{
				// Written as day.month.year followed by 24-hour hours:minutes:seconds.
				return this.StartDate.ToString("dd.MM.yyyy HH:mm:ss");
			}
			set
			{
				// Only the start date is parsed back; there is no interval to restore.
				DateTime dt = DateTime.MinValue;
				value.GetStartingDateFromInterval(ref dt);
				this.StartDate = dt;
			}
		}

		public SpecialDayViewModel(Guid id)
			: base(id)
		{
			this.Type = SchedulerDefinitionIntervalTypes.SpecialDay;
		}
	}
}
