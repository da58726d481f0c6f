/*
 * Describes a schedule that repeats every Interval days, starting at StartDate. RecurrenceInfo
 * renders it as a recurrence element string. RawValue is the stored form: reading it encodes
 * StartDate and Interval through extension methods, and assigning it decodes both back.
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

	public class DaysIntervalViewModel : TimeDefinitionViewModel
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
		/// <summary>
		/// Start and End both take StartDate, and the duration is fixed at 15 minutes; the setter
		/// ignores its value, so the string always comes from the current state.
		/// </summary>
		public override String RecurrenceInfo
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("<RecurrenceInfo");
				sb.Append(" Range=\"0\"");
				sb.Append(" Id=\"" + _recordId + "\"");
				sb.Append(" Periodicity=\"" + Interval + "\"");
				sb.Append(" Type=\"0\"");
				sb.Append(" Duration=\"" + TimeSpan.FromMinutes(15) + "\"");
				
				// The en-US culture keeps the date text the same whatever the current culture is.
				sb.Append(" Start=\"" + this.StartDate.ToString(CultureInfo.GetCultureInfo("en-US")) + "\"");
				sb.Append(" End=\"" + this.StartDate.ToString(CultureInfo.GetCultureInfo("en-US")) + "\"");
				sb.Append("/>");
				return sb.ToString();
			}
			set
			{

			}
		}     
		public override String RawValue
		{
			get
			{
				return StartDate.ToDaysIntervalDefinitionString(Interval);
			}
			set
			{
				// dt starts at DateTime.MinValue and the extension fills it by reference before it
				// becomes StartDate.
				DateTime dt = DateTime.MinValue;
				value.GetStartingDateFromInterval(ref dt);
				this.StartDate = dt;
				// The interval is written to the backing field directly, so no Interval change
				// event is raised.
				value.FromDaysIntervalDefinitionString(ref _interval);
			}
		}

		#endregion

		public DaysIntervalViewModel(Guid id)
			: base(id)
		{
			this.Type = SchedulerDefinitionIntervalTypes.Days;
			this.Interval = 5;
			// Cleared after the default interval of 5 is set, so a fresh instance does not count
			// as edited.
			this.IsModified = false;
		}
	}
}
