/*
 * Describes a schedule that runs once a week on SelectedDay, starting at StartDate. RecurrenceInfo
 * renders it as a weekly recurrence element with a day bitmask from GetDayOfWeekValue. RawValue
 * encodes StartDate and the day through extension methods when read, and decodes both back when
 * assigned.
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

	public class DaysOfWeekViewModel : TimeDefinitionViewModel
	{
		#region Properties

		private DayOfWeek _selectedDay;
		public DayOfWeek SelectedDay
		{
			get
			{
				return _selectedDay;
			}
			set
			{
				if (value != _selectedDay)
				{
					_selectedDay = value;
					this.OnPropertyChanged("SelectedDay");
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
				// Periodicity stays 1, meaning every week; only the day varies.
				sb.Append(" Periodicity=\"1\"");
				sb.Append(" Type=\"1\"");
				sb.Append(" WeekDays=\"" + this.GetDayOfWeekValue() + "\"");
				sb.Append(" Duration=\"" + TimeSpan.FromMinutes(15) + "\"");
				
				sb.Append(" Start=\"" + this.StartDate.ToString(CultureInfo.GetCultureInfo("en-US")) + "\"");
				sb.Append(" End=\"" + this.StartDate.ToString(CultureInfo.GetCultureInfo("en-US")) + "\"");
				sb.Append("/>");
				return sb.ToString();
			}
			// Ignores assigned values; the string is always rebuilt from StartDate and
			// SelectedDay.
			set
			{

			}
		}     
		public override String RawValue
		{
			get
			{
				return StartDate.ToWeeklyDefinitionString(SelectedDay);
			}
			set
			{
				DateTime dt = DateTime.MinValue;
				value.GetStartingDateFromInterval(ref dt);
				this.StartDate = dt;
				// The day goes straight into the backing field, so no SelectedDay change event is
				// raised.
				value.FromWeeklyIntervalDefinitionString(ref _selectedDay);
			}
		}  

		#endregion

		public DaysOfWeekViewModel(Guid id)
			: base(id)
		{
			this.Type = SchedulerDefinitionIntervalTypes.WeeklyAt;
			// A new weekly schedule defaults to Sunday.
			this.SelectedDay = DayOfWeek.Sunday;
		}

		/// <summary>
		/// Gives the day one bit, from Sunday as 1 up to Saturday as 64, which equals 1 shifted
		/// left by the DayOfWeek value; Wednesday (3) gives 8. A value outside the seven named days
		/// gives 0.
		/// </summary>
		private Int32 GetDayOfWeekValue()
		{
			Int32 ret = 0;
			switch (this.SelectedDay)
			{
				case DayOfWeek.Monday:
					ret = 2;
					break;
				case DayOfWeek.Tuesday:
					ret = 4;
					break;
				case DayOfWeek.Wednesday:
					ret = 8;
					break;
				case DayOfWeek.Thursday:
					ret = 16;
					break;
				case DayOfWeek.Friday:
					ret = 32;
					break;
				case DayOfWeek.Saturday:
					ret = 64;
					break;
				case DayOfWeek.Sunday:
					ret = 1;
					break;
				default:
					break;
			}
			return ret;
		}
	}
}
