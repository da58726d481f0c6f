/*
 * Declares a view model listing NotificationItem entries with one selection, a maximum item count
 * with its text, and a parameterless OpenLink beside SelectedNotificationHasLink.
 */
using LORRIVEX.Framework.Messaging;
using LORRIVEX.Framework.Validation;
using System.Collections.Generic;
using System.ComponentModel;

namespace LORRIVEX.Framework.UI.ViewModels.Interfaces
{
  public interface INotificationItemViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Public properties

    bool SelectedNotificationHasLink { get; }

    bool MaxItemsTextVisible { get; }

    bool ShowDetails { get; }

    int MaxItems { get; }

    string MaxItemsText { get; }

    NotificationItem SelectedNotification { get; set; }

    /// <summary>
    /// A plain List exposed get-only: the reference is fixed, and List itself raises no collection
    /// change notifications.
    /// </summary>
    List<NotificationItem> Notifications { get; }

    string HeaderText { get; set; }

    string Title { get; set; }

    #endregion Public properties

    #region Public methods

    void OpenLink();

    #endregion Public methods
  }
}
