namespace LORRIVEX.Framework.Scheduler.Dtos
{
    /// <summary>
    /// Deletes the rows of a table that are older than a number of days.
    /// </summary>
    public class CleanDatabaseTableSchedulerDefinitionDto : SchedulerDefinitionDto
    {
        public string TableName { get; set; }

        public string ColumnName { get; set; }

        public int OlderThanDays { get; set; }
    }
}
