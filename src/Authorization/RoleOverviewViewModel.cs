using System;
using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization
{
    /// <summary>
    /// the view model of the role overview view
    /// </summary>
    public class RoleOverviewViewModel : ViewModelBase, IRoleOverviewViewModel
    {
        /// <summary>
        /// Event raised when the logged in user has been changed in the authorization system
        /// </summary>
        public event EventHandler LoggedInUserChanged;
        /// <summary>
        /// Event raised, when some details of the logged in user have changed
        /// </summary>
        public event EventHandler LoggedInUserDetailsChanged;
        /// <summary>
        /// Event raised when the list of roles has changed
        /// </summary>
        public event EventHandler RolesListChanged;

        /// <summary>
        /// Gets the authorization manager.
        /// </summary>
        protected IAuthorizationService Manager { get; private set; }

        /// <summary>
        /// Gets the total role count.
        /// </summary>
        public int TotalRoleCount
        {
            get
            {
                // Roles is null after construction in design mode, because the list is only loaded
                // outside design mode; the count is then 0.
                return Roles == null ? 0 : Roles.Count;
            }
        }

        private IList<Role> _roles;
        /// <summary>
        /// Gets the roles.
        /// </summary>
        public IList<Role> Roles
        {
            get
            {
                return _roles;
            }
            set
            {
                // This is a reference comparison, so assigning the same list instance again raises
                // no RolesListChanged, even if its contents were changed in place.
                if (_roles != value)
                {
                    _roles = value;
                    if (RolesListChanged != null)
                        RolesListChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether external authentication is allowed.
        /// </summary>
        public bool AllowExternalAuthentication
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the id of the system role.
        /// </summary>
        public int SystemRoleId
        {
            get
            {
                return Manager.SystemRoleId;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoleOverviewViewModel"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="inDesignMode">if set to <c>true</c> [in design mode].</param>
        /// <exception cref="System.ArgumentNullException">manager</exception>
        public RoleOverviewViewModel(IAuthorizationService manager, bool inDesignMode = false)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");

            Manager = manager;
            Manager.LoggedInUserChanged += Manager_LoggedInUserChanged;
            Manager.LoggedInUserDetailsChanged += Manager_LoggedInUserDetailsChanged;
            // In design mode the service is never asked for roles and Roles stays null.
            if (!inDesignMode)
                Roles = Manager.GetRoles().ToList();
        }

        void Manager_LoggedInUserDetailsChanged(object sender, EventArgs e)
        {
            if (LoggedInUserDetailsChanged != null)
                LoggedInUserDetailsChanged(sender, e);
        }

        void Manager_LoggedInUserChanged(object sender, EventArgs e)
        {
            if (LoggedInUserChanged != null)
                LoggedInUserChanged(sender, e);
        }

        /// <summary>
        /// Determines whether the specified role can be handled by the current user.
        /// </summary>
        /// <param name="roleToCheck">The role to check.</param>
        /// <returns>
        ///   <c>true</c> if the specified role to check can be handled by the current user; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeHandledByCurrentUser(Role roleToCheck)
        {
            // The result comes from the role's own rule, fed with all available permissions, the
            // current user and the special permission ids.
            return roleToCheck.CanBeHandledByCurrentUser(Manager.GetAvailablePermissions(), Manager.CurrentUser, Manager.GetSpecialPermissionIds());
        }

        /// <summary>
        /// Determines whether the given role can be edited by the current user.
        /// </summary>
        /// <param name="roleToCheck">The role to check.</param>
        /// <returns>
        ///   <c>true</c> if the specified role to check can be edited by the current user; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeEditedByCurrentUser(Role roleToCheck)
        {
            // Editing needs both the modify right on role management and a role that is the
            // current user's role or lies below it.
            var canEdit = Manager.Acquire(Manager.AuthorizationApplicationId, Manager.RoleManagementPermissionId, AccessControl.ENABLE_MODIFY);
            // This is false when nobody is logged in or the current user has no role, which blocks
            // editing whatever the rights are.
            var isChildOfOwn = Manager.CurrentUser != null && Manager.CurrentUser.Role != null && roleToCheck.IsChildOfOrSelt(Manager.CurrentUser.Role);

            return canEdit && isChildOfOwn;
        }

        /// <summary>
        /// Determines whether the specified role can be deleted by the current user.
        /// </summary>
        /// <param name="roleToCheck">The role to check.</param>
        /// <returns>
        ///   <c>true</c> if the specified role to check can be deleted by the current user; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeDeletedByCurrentUser(Role roleToCheck)
        {
            // The system role can never be deleted, even by a user holding the delete right.
            var canDelete = Manager.Acquire(Manager.AuthorizationApplicationId, Manager.RoleManagementPermissionId, AccessControl.ENABLE_DELETE) &&
                !(roleToCheck.RoleId == Manager.SystemRoleId);
            var isChildOfOwn = Manager.CurrentUser != null && Manager.CurrentUser.Role != null && roleToCheck.IsChildOfOrSelt(Manager.CurrentUser.Role);

            return canDelete && isChildOfOwn;
        }

        /// <summary>
        /// Determines whether current user can create role.
        /// </summary>
        /// <returns><c>true</c> if the [is create role allowed]; otherwise, <c>false</c>.</returns>
        public bool CanCurrentUserCreateRole()
        {
            return Manager.Acquire(Manager.AuthorizationApplicationId, Manager.RoleManagementPermissionId, AccessControl.ENABLE_CREATE);
        }

        /// <summary>
        /// Deletes the role.
        /// </summary>
        /// <param name="roleToDelete">The role to delete.</param>
        /// <param name="moveUsersToRole">The role the users should be moved to.</param>
        /// <returns><c>true</c> if deletion was successful; otherwise, <c>false</c>.</returns>
        public bool DeleteRole(Role roleToDelete, Role moveUsersToRole)
        {
            // A null id tells the service that no target role was chosen for the users of the
            // deleted role.
            int? moveUsersToRoleId = null;
            if (moveUsersToRole != null)
                moveUsersToRoleId = moveUsersToRole.RoleId;

            return Manager.DeleteRole(roleToDelete.RoleId, moveUsersToRoleId);
        }

        /// <summary>
        /// Gets the roles excluding the given role to exclude.
        /// </summary>
        /// <param name="roleToExclude">The role to exclude.</param>
        /// <returns>List of roles that are available to move user to.</returns>
        public List<Role> GetOtherRoles(Role roleToExclude)
        {
            // Copy first so the removals below never change Roles itself. Removing a role that is
            // not in the list does nothing.
            var otherRoles = new List<Role>(Roles);
            otherRoles.Remove(roleToExclude);

            // Walk backwards so RemoveAt does not shift entries not yet visited. The system role
            // is never offered as a move target.
            for (var i = otherRoles.Count - 1; i >= 0; i--)
            {
                if (otherRoles[i].RoleId == Manager.SystemRoleId)
                    otherRoles.RemoveAt(i);
            }

            return otherRoles;
        }

        /// <summary>
        /// Gets the role edit view model.
        /// </summary>
        /// <param name="roleToEdit">The role to edit.</param>
        /// <returns>An <c>IRoleEditViewModel</c> instance.</returns>
        public IRoleEditViewModel GetRoleEditViewModel(Role roleToEdit)
        {
            // A null role means a new role is being created, so a fresh role from the service is
            // edited instead.
            if (roleToEdit == null)
                roleToEdit = Manager.CreateRole();

            return new RoleEditViewModel(Manager, roleToEdit);
        }

        /// <summary>
        /// Gets the Extern authentication view model.
        /// </summary>
        /// <returns>an instance of the external authentication viewmodel</returns>
        public IExternAuthSettingsViewModel GetExternAuthSettingsViewModel()
        {
            return new ExternAuthSettingsViewModel(Manager);
        }

        /// <summary>
        /// Refreshes the roles.
        /// </summary>
        public void RefreshRoles()
        {
            // The constructor stores a copied list, but here the returned list is assigned
            // directly. The change event fires only if a different instance comes back.
            this.Roles = Manager.GetRoles();
        }

    }
}
