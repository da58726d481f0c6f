/*
 * Declares a read-only view of one scheduled record with its WPF control, image, timing,
 * recurrence and permission flags. It adds async save and execute, and Clone, which takes a record
 * id.
 */
using LORRIVEX.Framework.Scheduler.Entities;
using LORRIVEX.Framework.Scheduler.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace LORRIVEX.Framework.UI.ViewModels.Scheduler.Interfaces
{
  public interface ISchedulerViewModel
  {
    #region Public properties

    Guid RecordId { get; }

    Control SchedulerControl { get; }

    BitmapImage Image { get; }

    string Content { get; }

    bool IsReadOnly { get; }

    bool AllowDelete { get; }

    bool AllowExecuteNow { get; }

    string RecurrenceInfo { get; }

    DateTime StartTime { get; }

    DateTime EndTime { get; }

    int EventType { get; }

    string Description { get; }

    string Subject { get; }

    int Status { get; }

    ISchedulerClientManager SchedulerManager { get; }

    /// <summary>
    /// Nullable, so a record may have no interval type, unlike ITimeDefinitionViewModel.Type.
    /// </summary>
    SchedulerDefinitionIntervalTypes? Type { get; }

    #endregion Public properties

    #region Public methods

    /// <summary>
    /// SaveAsync yields a bool outcome, while ExecuteAsync completes with no value.
    /// </summary>
    Task<bool> SaveAsync();

    Task ExecuteAsync();

    ISchedulerViewModel Clone(Guid RecordId);

    #endregion Public methods
  }
}
