namespace LORRIVEX.Framework.Scheduler.Entities
{
    /// <summary>
    /// How long a scheduler definition keeps recurring.
    /// </summary>
    public enum SchedulerDefinitionDurationTypes
    {
        Unlimited,
        Occurrences,
        EndDate
    }
}
