using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization
{
    /// <summary>
    /// view model for selecting a role for external groups
    /// </summary>
    public class SelectRoleViewModel : ViewModelBase, ISelectRoleViewModel
    {
        private IList<Role> _availableRoles;
        /// <summary>
        /// Gets the available roles.
        /// </summary>
        public IList<Role> AvailableRoles
        {
            get { return _availableRoles; }
            // The constructor writes the field directly, so no PropertyChanged is raised while the
            // object is being built.
            private set
            {
                if (_availableRoles != value)
                {
                    _availableRoles = value;
                    OnPropertyChanged("AvailableRoles");
                }
            }
        }

        private Role _selectedRole;
        /// <summary>
        /// Gets the selected role.
        /// </summary>
        public Role SelectedRole
        {
            get
            {
                return _selectedRole;
            }
            set
            {
                // PropertyChanged is raised only when a different role instance is set; setting
                // the same one again stays silent.
                if (_selectedRole != value)
                {
                    _selectedRole = value;
                    OnPropertyChanged("SelectedRole");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectRoleViewModel"/> class.
        /// </summary>
        /// <param name="rolesToShow">The roles to show.</param>
        public SelectRoleViewModel(List<Role> rolesToShow)
        {
            if (rolesToShow == null)
                throw new ArgumentNullException("rolesToShow");

            // The caller's list is kept, not copied, so later changes the caller makes to it show
            // up here.
            this._availableRoles = rolesToShow;
        }
    }
}
