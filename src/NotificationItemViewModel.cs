using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Messaging;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.Resources;
using System.Diagnostics;
namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// The Base class for the Notification Item View Models 
    /// </summary>
    public class NotificationItemViewModel : ViewModelBase, INotificationItemViewModel
    {
        private bool _showDetails = false;
        private int _maxItems;
        private NotificationItem _selectedNotification = default(NotificationItem);
        private string _headerText;
        private string _title;
        private string _maxItemsText;
        private bool _selectedNotificationHasLink;
        private bool _maxItemsTextVisible;

        /// <summary>
        /// Gets a value indicating whether [show details].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show details]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowDetails
        {
            get
            {
                return _showDetails;
            }
            protected set
            {
                if (this._showDetails != value)
                {
                    this._showDetails = value;
                    OnPropertyChanged("ShowDetails");
                }
            }
        }

        /// <summary>
        /// Gets the max items number.
        /// </summary>
        /// <value>
        /// The max items.
        /// </value>
        public int MaxItems
        {
            get { return _maxItems; }
            protected set
            {
                if (_maxItems != value)
                {
                    _maxItems = value;
                    OnPropertyChanged("MaxItems");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected notification.
        /// </summary>
        /// <value>
        /// The selected notification.
        /// </value>
        public NotificationItem SelectedNotification
        {
            get { return _selectedNotification; }
            set
            {
                if (_selectedNotification != value)
                {
                    _selectedNotification = value;
                    OnPropertyChanged("SelectedNotification");
                    // Clearing the selection to null hides the details and the link.
                    if (_selectedNotification != null)
                    {
                        SelectedNotificationHasLink = _selectedNotification.Link != null;
                        ShowDetails = !string.IsNullOrWhiteSpace(_selectedNotification.Description);
                    }
                    else
                    {
                        SelectedNotificationHasLink = false;
                        ShowDetails = false;
                    }
                }
            }
        }


        /// <summary>
        /// Gets the notifications.
        /// </summary>
        /// <value>
        /// The notifications.
        /// </value>
        public List<NotificationItem> Notifications { get; protected set; }


        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        /// <value>
        /// The header text.
        /// </value>
        public string HeaderText
        {
            get
            {
                return _headerText;
            }
            set
            {
                if (_headerText != value)
                {
                    _headerText = value;
                    OnPropertyChanged("HeaderText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Gets the maximum items text, that is only visible if there are more notifications than allowed items.
        /// </summary>
        /// <value>
        /// The maximum items text.
        /// </value>
        public string MaxItemsText
        {
            get { return _maxItemsText; }
            protected set
            {
                if (_maxItemsText != value)
                {
                    _maxItemsText = value;
                    // Visibility is updated before the text's own notification, so both are
                    // already current when the text change is announced.
                    MaxItemsTextVisible = !string.IsNullOrWhiteSpace(_maxItemsText);
                    OnPropertyChanged("MaxItemsText");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [maximum items text visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [maximum items text visible]; otherwise, <c>false</c>.
        /// </value>
        public bool MaxItemsTextVisible
        {
            get { return _maxItemsTextVisible; }
            protected set
            {
                if (_maxItemsTextVisible != value)
                {
                    _maxItemsTextVisible = value;
                    OnPropertyChanged("MaxItemsTextVisible");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [selected notification has link].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [selected notification has link]; otherwise, <c>false</c>.
        /// </value>
        public bool SelectedNotificationHasLink
        {
            get { return _selectedNotificationHasLink; }
            protected set
            {
                if (_selectedNotificationHasLink != value)
                {
                    _selectedNotificationHasLink = value;
                    OnPropertyChanged("SelectedNotificationHasLink");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationItemViewModel"/> class.
        /// </summary>
        /// <param name="notifications">The notifications.</param>
        /// <param name="maxItems">The maximum items.</param>
        public NotificationItemViewModel(List<NotificationItem> notifications, int maxItems = 100)
        {
            // Fields are set directly, so nothing is notified during construction.
            _maxItems = maxItems;
            _title = LocalizableStrings.notification_title;
            _headerText = LocalizableStrings.notification_header;
            // Truncation happens when the count is above MaxItems. With a limit of 100, a list of
            // 150 keeps 100 items and the note reports 50. A null list stays null.
            if (notifications != null && notifications.Count > MaxItems)
            {
                Notifications = notifications.Take(MaxItems).ToList();
                _maxItemsText = string.Format(LocalizableStrings.notification_maxamounttext, notifications.Count - MaxItems);
                _maxItemsTextVisible = !string.IsNullOrWhiteSpace(_maxItemsText);
            }
            else
            {
                Notifications = notifications;
            }
        }

        /// <summary>
        /// Command OpenLink: Opens the link.
        /// </summary>
        public void OpenLink()
        {
            // Every known link type is handed to the operating system as a file name to start. Any
            // other type does nothing.
            if (SelectedNotification != null && SelectedNotificationHasLink)
            {
                switch (SelectedNotification.Link.NotificationLinkType)
                {
                    case NotificationLink.LinkType.URI:
                    case NotificationLink.LinkType.Assembly:
                    case NotificationLink.LinkType.FileFolder:
                    case NotificationLink.LinkType.Other:
                        using (var process = new Process
                        {
                            StartInfo = { FileName = SelectedNotification.Link.LinkTarget }
                        })
                        {
                            process.Start();
                        }
                        break;
                }
            }
        }
    }
}
