using System;

namespace LORRIVEX.Framework.Scheduler.Dtos
{
    /// <summary>
    /// One run of a scheduler definition; Subject and Description are resource keys.
    /// </summary>
    public class SchedulerTaskDto
    {
        public int Id { get; set; }

        public SchedulerDefinitionDto Definition { get; set; }

        public object Result { get; set; }

        public string AdditionalData { get; set; }

        public string Subject { get; set; }

        public string Description { get; set; }

        public DateTime ExecutionStarted { get; set; }

        public DateTime ExecutionEnded { get; set; }

        public bool WasSuccessful { get; set; }
    }
}
