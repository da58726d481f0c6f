/*
 * Describes a schedule that repeats every Interval months on the day of month taken from
 * StartDate. RecurrenceInfo renders it as a recurrence element of type 2 carrying that day number.
 * RawValue encodes StartDate and Interval through extension methods when read, and decodes both
 * back when assigned.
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

	public class MonthlyIntervalViewModel : TimeDefinitionViewModel   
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
				
				sb.Append(" Periodicity=\"" + Interval + "\"");
				sb.Append(" Type=\"2\"");
				// The day of month comes from StartDate, so a start on the 31st gives DayNumber
				// 31.
				sb.Append(" DayNumber=\"" + this.StartDate.Day + "\"");
				sb.Append(" Duration=\"" + TimeSpan.FromMinutes(15) + "\"");
				
				// WeekOfMonth stays 0, so the day is picked by number and not by week.
				sb.Append(" WeekOfMonth=\"0\"");
				
				sb.Append(" Start=\"" + this.StartDate.ToString(CultureInfo.GetCultureInfo("en-US")) + "\"");
				sb.Append(" End=\"" + this.StartDate.ToString(CultureInfo.GetCultureInfo("en-US")) + "\"");
				sb.Append("/>");
				return sb.ToString();
			}
			// Ignores assigned values; the string always reflects StartDate and Interval.
			set
			{

			}
		}       
		public override String RawValue
		{
			get
			{
				return StartDate.ToMonthlyDefinitionString( Interval);
			}
			set
			{
				DateTime dt = DateTime.MinValue;
				value.GetStartingDateFromInterval(ref dt);
				this.StartDate = dt;
				// The interval goes into the backing field by reference, without an Interval
				// change event.
				value.FromMonthlyDefinitionString(ref _interval);
			}
		}   

		#endregion 

		public MonthlyIntervalViewModel(Guid id)
			: base(id)
		{
			this.Type = SchedulerDefinitionIntervalTypes.MonthlyAt;
			this.Interval = 1;
			// Cleared after the default of one month is set, so a new instance does not count as
			// edited.
			this.IsModified = false;
		}
	}
}
