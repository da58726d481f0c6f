using System;
using System.Globalization;

namespace LORRIVEX.Framework.Scheduler.Extensions
{
    /// <summary>
    /// The raw values of the time definitions: the start as "dd.MM.yyyy HH:mm:ss", then "|" and
    /// the interval or the weekday. A one-off date is the start alone.
    /// </summary>
    public static class SchedulerDefinitionExtensions
    {
        private const string StartFormat = "dd.MM.yyyy HH:mm:ss";
        private const char Separator = '|';

        public static string ToDaysIntervalDefinitionString(this DateTime start, int interval)
        {
            return Format(start, interval);
        }

        public static void FromDaysIntervalDefinitionString(this string value, ref int interval)
        {
            ReadInterval(value, ref interval);
        }

        public static string ToWeeklyDefinitionString(this DateTime start, DayOfWeek day)
        {
            return Format(start, day);
        }

        public static void FromWeeklyIntervalDefinitionString(this string value, ref DayOfWeek day)
        {
            DayOfWeek parsed;
            if (Enum.TryParse(Part(value), out parsed))
            {
                day = parsed;
            }
        }

        public static string ToHourIntervalDefinitionString(this DateTime start, int interval)
        {
            return Format(start, interval);
        }

        public static void FromHourIntervalDefinitionString(this string value, ref int interval)
        {
            ReadInterval(value, ref interval);
        }

        public static string ToMonthlyDefinitionString(this DateTime start, int interval)
        {
            return Format(start, interval);
        }

        public static void FromMonthlyDefinitionString(this string value, ref int interval)
        {
            ReadInterval(value, ref interval);
        }

        /// <summary>
        /// Reads the start of any raw value; one that doesn't parse leaves start as it is.
        /// </summary>
        public static void GetStartingDateFromInterval(this string value, ref DateTime start)
        {
            string text = (value ?? string.Empty).Split(Separator)[0].Trim();
            DateTime parsed;
            if (DateTime.TryParseExact(text, StartFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed)
                || DateTime.TryParseExact(text, StartFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
            {
                start = parsed;
            }
        }

        private static string Format(DateTime start, object value)
        {
            return start.ToString(StartFormat, CultureInfo.InvariantCulture) + Separator + value;
        }

        private static string Part(string value)
        {
            string[] parts = (value ?? string.Empty).Split(Separator);
            return parts.Length > 1 ? parts[1].Trim() : string.Empty;
        }

        private static void ReadInterval(string value, ref int interval)
        {
            int parsed;
            if (int.TryParse(Part(value), NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                interval = parsed;
            }
        }
    }
}
