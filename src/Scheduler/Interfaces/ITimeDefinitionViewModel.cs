/*
 * Declares a time definition with a fixed interval type and settable recurrence text, raw value
 * and start date.
 */
using LORRIVEX.Framework.Scheduler.Entities;
using System;

namespace LORRIVEX.Framework.UI.ViewModels.Scheduler.Interfaces
{
  public interface ITimeDefinitionViewModel
  {
    #region Public properties

    SchedulerDefinitionIntervalTypes Type { get; }

    string RecurrenceInfo { get; set; }

    string RawValue { get; set; }

    DateTime StartDate { get; set; }

    #endregion Public properties
  }
}
