using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Scheduler.Dtos;

namespace LORRIVEX.Framework.Scheduler.Interfaces
{
    /// <summary>
    /// The client of the scheduler server; the application hands it in.
    /// </summary>
    public interface ISchedulerClientManager
    {
        event EventHandler SchedulerModifiedEvent;

        SchedulerPermissions SchedulerPermissions { get; }

        List<string> AvailableCleanTables { get; }

        Dictionary<string, string> CleanTableColumnsNames { get; }

        IEnumerable<SchedulerTaskDto> GetTasks(DateTime from, DateTime to);

        IEnumerable<SchedulerDefinitionDto> GetDefinitions();

        bool SaveDefinition(SchedulerDefinitionDto definition);

        void ExecuteDefinition(SchedulerDefinitionDto definition);

        bool DeleteSchedulerDefinition(Guid recordId);
    }
}
