/*
 * Round-trips each scheduler time definition through its RawValue string. A second instance is
 * built only from that string, and the test checks that it restores the start date and interval or
 * day. It then checks fragments of the derived RecurrenceInfo text and the DisplayName.
 */
using System;
using LORRIVEX.Framework.UI.ViewModels.Scheduler.TimeDefinitions;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class SchedulerTests
    {
        /// <summary>
        /// A fixed start makes the raw text and the derived day number predictable.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 12, 16, 8, 30, 0);
        /// <summary>
        /// The id is new on every run, but original and copy share it, so only the time values
        /// decide the round trip.
        /// </summary>
        private static readonly Guid Id = Guid.NewGuid();

        [Fact]
        public void TimeDefinitionsReadBackTheirRawValues()
        {
            var days = new DaysIntervalViewModel(Id) { StartDate = Start, Interval = 3 };
            // The raw value is the start as day.month.year hours:minutes:seconds, then a pipe,
            // then the interval. Only the days-interval case pins this exact text.
            Assert.Equal("16.12.2026 08:30:00|3", days.RawValue);
            // The copy is given nothing but RawValue, so parsing alone must restore both the start
            // date and the interval.
            var daysCopy = new DaysIntervalViewModel(Id) { RawValue = days.RawValue };
            Assert.Equal(Start, daysCopy.StartDate);
            Assert.Equal(3, daysCopy.Interval);
            Assert.Contains(" Periodicity=\"3\" Type=\"0\"", daysCopy.RecurrenceInfo);
            Assert.Equal("Every few days", daysCopy.DisplayName);

            var weekly = new DaysOfWeekViewModel(Id) { StartDate = Start, SelectedDay = DayOfWeek.Wednesday };
            var weeklyCopy = new DaysOfWeekViewModel(Id) { RawValue = weekly.RawValue };
            Assert.Equal(Start, weeklyCopy.StartDate);
            Assert.Equal(DayOfWeek.Wednesday, weeklyCopy.SelectedDay);
            Assert.Contains(" WeekDays=\"8\"", weeklyCopy.RecurrenceInfo);
            Assert.Equal("Weekly", weeklyCopy.DisplayName);

            var hours = new HourIntervalViewModel(Id) { StartDate = Start, Interval = 6 };
            var hoursCopy = new HourIntervalViewModel(Id) { RawValue = hours.RawValue };
            Assert.Equal(Start, hoursCopy.StartDate);
            Assert.Equal(6, hoursCopy.Interval);
            Assert.Contains(" Periodicity=\"6\" Type=\"5\"", hoursCopy.RecurrenceInfo);
            Assert.Equal("Every few hours", hoursCopy.DisplayName);

            var monthly = new MonthlyIntervalViewModel(Id) { StartDate = Start, Interval = 2 };
            var monthlyCopy = new MonthlyIntervalViewModel(Id) { RawValue = monthly.RawValue };
            Assert.Equal(Start, monthlyCopy.StartDate);
            Assert.Equal(2, monthlyCopy.Interval);
            // DayNumber 16 is the day of Start, so the monthly recurrence takes its day from the
            // start date.
            Assert.Contains(" Periodicity=\"2\" Type=\"2\" DayNumber=\"16\"", monthlyCopy.RecurrenceInfo);
            Assert.Equal("Monthly", monthlyCopy.DisplayName);

            var once = new SpecialDayViewModel(Id) { StartDate = Start };
            var onceCopy = new SpecialDayViewModel(Id) { RawValue = once.RawValue };
            Assert.Equal(Start, onceCopy.StartDate);
            // A one-off date produces an empty recurrence text, not a recurrence fragment.
            Assert.Equal(string.Empty, onceCopy.RecurrenceInfo);
            Assert.Equal("Once", onceCopy.DisplayName);
        }
    }
}
