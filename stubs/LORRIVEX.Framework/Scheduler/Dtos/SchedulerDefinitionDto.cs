using System;
using LORRIVEX.Framework.Scheduler.Entities;

namespace LORRIVEX.Framework.Scheduler.Dtos
{
    /// <summary>
    /// A scheduled job as the scheduler server stores it; Value is the raw time definition.
    /// </summary>
    public class SchedulerDefinitionDto
    {
        public Guid RecordId { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime LastExecution { get; set; }

        public SchedulerDefinitionIntervalTypes Type { get; set; }

        public string Value { get; set; }

        public SchedulerDefinitionDurationTypes DurationType { get; set; }

        public string DurationValue { get; set; }

        public bool IsEnabled { get; set; }
    }
}
