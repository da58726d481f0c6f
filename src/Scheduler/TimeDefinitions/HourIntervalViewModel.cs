/*
 * Describes a schedule that repeats every Interval hours, starting at StartDate. RecurrenceInfo
 * renders it as a recurrence element of type 5 with a fixed 15-minute duration. RawValue is the
 * stored form: reading it encodes StartDate and Interval through extension methods, and assigning
 * it decodes both back.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Scheduler.TimeDefinitions
{
	#region Using Directives

	using System;
	using System.Globalization;
	using System.Text;

	using LORRIVEX.Framework.Scheduler.Entities;
	using LORRIVEX.Framework.Scheduler.Extensions;

	#endregion //Using Directives

	public class HourIntervalViewModel : TimeDefinitionViewModel    
	{
		#region Properties

		private Int32 _interval;
		public Int32 Interval
		{
			get
			{
				return _interval;
			}
			set
			{
				if (value != _interval)
				{
					_interval = value;
					this.OnPropertyChanged("Interval");
				}
			}
		}        
		public override String RecurrenceInfo
		{
			get
			{
				
				StringBuilder sb = new StringBuilder();
				sb.Append("<RecurrenceInfo");
				sb.Append(" Range=\"0\"");
				sb.Append(" Id=\"" + _recordId + "\"");
				sb.Append(" Periodicity=\"" + Interval  + "\"");
				sb.Append(" Type=\"5\"");
				sb.Append(" Duration=\"" + TimeSpan.FromMinutes(15)  + "\"");

				// Start and End both use StartDate, formatted in en-US so the text does not depend
				// on the current culture.
				sb.Append(" Start=\"" + this.StartDate.ToString(CultureInfo.GetCultureInfo("en-US")) + "\"");
				sb.Append(" End=\"" + this.StartDate.ToString(CultureInfo.GetCultureInfo("en-US")) + "\"");
				sb.Append(" />");
				return sb.ToString();
			}
			// Assignments are ignored; the getter always rebuilds the string from the current
			// state.
			set
			{

			}
		}        
		public override String RawValue
		{
			// The parsed start date replaces StartDate, and the interval is read into the backing
			// field, so no Interval change event is raised.
			set
			{
				DateTime dt = DateTime.MinValue;
				value.GetStartingDateFromInterval(ref dt);
				this.StartDate = dt;
				// Writing _interval by reference bypasses the setter and its change notification.
				value.FromHourIntervalDefinitionString(ref _interval);
			}
			get
			{
				return StartDate.ToHourIntervalDefinitionString(Interval);
			}
		}

		#endregion   

		public HourIntervalViewModel(Guid id)
			: base(id)
		{
			this.Type = SchedulerDefinitionIntervalTypes.HourInterval;
			this.Interval = 5;
			// Cleared after the default of 5 hours is set, so a new instance does not count as
			// modified.
			this.IsModified = false;
		}
	}
}
