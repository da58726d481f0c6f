/*
 * Holds the editable state of a user along with its roles, permissions, a password entry pair and
 * a same-role flag, for a bound view. Every property except OriginalUser writes its backing field
 * and then raises PropertyChanged with that property's name, skipping the event when the incoming
 * value equals the stored one by !=. OriginalUser sits beside User and never raises an event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.Authorization.UI.ViewModels.Helper
{
    public class UserEditEntity : INotifyPropertyChanged
    {
        private bool _isSameRole;
        private User _user;
        private IList<Role > _roles;
        private string _password;
        private string _passwordRepeated;
        private IList<PermissionInfo> _permissions;

        public bool IsSameRole
        {
            get { return _isSameRole; }
            set {
                if (_isSameRole != value)
                {
                    _isSameRole = value;
                    this.OnPropertyChanged("IsSameRole");
                }
            }
        }

        public string Password
        {
            get { return _password; }
            set {
                // Strings compare by text here, so assigning "abc" over an equal "abc" raises
                // nothing, while switching between null and an empty string does raise the event.
                if (_password != value)
                {
                    _password = value;
                    this.OnPropertyChanged("Password");
                }
            }
        }

        public string PasswordRepeated
        {
            get { return _passwordRepeated; }
            set {
                if (_passwordRepeated != value)
                {
                    _passwordRepeated = value;
                    this.OnPropertyChanged("PasswordRepeated");
                }
            }
        }

        public User User
        {
            get
            {
                return _user;
            }
            set
            {
                if (this._user != value)
                {
                    _user = value;
                    this.OnPropertyChanged("User");
                }
            }
        }
        public User OriginalUser { get; set; }
        public IList<Role > Roles
        {
            get
            {
                return _roles;
            }
            set
            {
                // The interface-typed list is compared by reference, so edits made inside the
                // current list raise no event; assign a new list to notify listeners.
                if (this._roles != value)
                {
                    _roles = value;
                    this.OnPropertyChanged("Roles");
                }
            }
        }

        public IList<PermissionInfo> Permissions
        {
            get
            {
                return _permissions;
            }
            set
            {
                if (this._permissions != value)
                {
                    _permissions = value;
                    this.OnPropertyChanged("Permissions");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Listeners tell which property changed only by this string, so each setter passes its
        /// exact property name; with no subscribers the call does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
