using System;

namespace LORRIVEX.Framework.Scheduler.Extensions
{
    public static class SchedulerDefinitionExtensions
    {
        public static string ToDaysIntervalDefinitionString(this DateTime start, int interval) { throw new NotImplementedException(); }

        public static void FromDaysIntervalDefinitionString(this string value, ref int interval) { throw new NotImplementedException(); }

        public static string ToWeeklyDefinitionString(this DateTime start, DayOfWeek day) { throw new NotImplementedException(); }

        public static void FromWeeklyIntervalDefinitionString(this string value, ref DayOfWeek day) { throw new NotImplementedException(); }

        public static string ToHourIntervalDefinitionString(this DateTime start, int interval) { throw new NotImplementedException(); }

        public static void FromHourIntervalDefinitionString(this string value, ref int interval) { throw new NotImplementedException(); }

        public static string ToMonthlyDefinitionString(this DateTime start, int interval) { throw new NotImplementedException(); }

        public static void FromMonthlyDefinitionString(this string value, ref int interval) { throw new NotImplementedException(); }

        public static void GetStartingDateFromInterval(this string value, ref DateTime start) { throw new NotImplementedException(); }
    }
}
