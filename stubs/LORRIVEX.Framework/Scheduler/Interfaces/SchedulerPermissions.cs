namespace LORRIVEX.Framework.Scheduler.Interfaces
{
    /// <summary>
    /// What the current user may do in the scheduler view.
    /// </summary>
    public class SchedulerPermissions
    {
        public bool AllowSchedulerViewAdd { get; set; }

        public bool AllowSchedulerViewModify { get; set; }

        public bool AllowSchedulerViewDelete { get; set; }
    }
}
