/*
 * Holds the state of a role being edited (the role, its parent roles and its permissions) so a
 * bound view can follow changes. Each property except OriginalRole stores its value, then raises
 * PropertyChanged with its own name through OnPropertyChanged, but only when the new value differs
 * by !=.
 */
using System.Collections.Generic;
using System.ComponentModel;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.Authorization.UI.ViewModels.Helper
{
    public class RoleEditEntity : INotifyPropertyChanged
    {
        private Role _role;
        /// <summary>
        /// The list setters compare by reference, so adding to or removing from the current list
        /// raises no PropertyChanged; only assigning a different list instance does.
        /// </summary>
        private IList<PermissionInfo > _permissions;
        private IList<Role> _parentRoles;
        public IList<Role> ParentRoles
        {
            get
            {
                return _parentRoles;
            }
            set
            {
                if (this._parentRoles != value)
                {
                    _parentRoles = value;
                    this.OnPropertyChanged("ParentRoles");
                }
            }
        }
        /// <summary>
        /// current edit role.
        /// </summary>
        public Role Role
        {
            get
            {
                return _role;
            }
            set
            {
                if (this._role != value)
                {
                    _role = value;
                    this.OnPropertyChanged("Role");
                }
            }
        }
        /// <summary>
        /// Plain auto-property: assigning it raises no PropertyChanged event.
        /// </summary>
        public Role OriginalRole { get; set; }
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

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call does nothing when no handler is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
