namespace LORRIVEX.Framework.Scheduler.Dtos
{
    /// <summary>
    /// Backs the database up into a folder and keeps a number of backups.
    /// </summary>
    public class SQLBackupSchedulerDefinitionDto : SchedulerDefinitionDto
    {
        public string Path { get; set; }

        public int BackupsToStore { get; set; }
    }
}
