using System;
using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Authorization;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.Authorization.UI.ViewModels.Helper;
using LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization
{
    /// <summary>
    /// Implements the model of the role editor UI.
    /// </summary>
    /// <threadsafety static="false" instance="false" />
    public class RoleEditViewModel : ViewModelBase, IRoleEditViewModel
    {
        private RoleEditEntity _roleEdit;

        /// <summary>
        /// Gets the  authorization manager.
        /// </summary>
        protected IAuthorizationService Manager { get; private set; }

        /// <summary>
        /// Gets or sets the role edit.
        /// </summary>
        /// <value>The role edit.</value>
        public RoleEditEntity RoleEdit
        {
            get { return _roleEdit; }
            set
            {
                _roleEdit = value;
                // Fires on every assignment, including the same or a null value, so listeners
                // refresh unconditionally.
                RoleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the system role identifier.
        /// </summary>
        public int SystemRoleId
        {
            get { return Manager.SystemRoleId; }
        }

        /// <summary>
        /// Gets the authorization application identifier.
        /// </summary>
        public short AuthorizationApplicationId
        {
            get { return Manager.AuthorizationApplicationId; }
        }

        /// <summary>
        /// Gets the available permissions.
        /// </summary>
        public IList<PermissionInfo> AvailablePermissions
        {
            get { return Manager.GetAvailablePermissions(); }
        }

        /// <summary>
        /// Gets the external user groups.
        /// </summary>
        public IList<string> ExternalUserGroups
        {
            get 
            {
                List<string> groups;
                // The directory is queried on every read of this property, so each binding refresh
                // opens a new connection.
                using (var context = ExternAuthHelper.CreateContext(Manager.ExternalAuthSettings))
                {
                    groups = ExternAuthHelper.GetAllGroups(context);
                    // The empty first entry lets the editor choose no directory group for the
                    // role.
                    groups.Insert(0, "");
                }
                return groups;
            }
        }

        /// <summary>
        /// Gets a value indicating whether external user groups are allowed.
        /// </summary>
        public bool AllowExternalGroups
        {
            get { return Manager.ExternalAuthSettings.Enabled; }
        }
        /// <summary>
        /// Occurs when the role has changed.
        /// </summary>
        public event EventHandler RoleChanged;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RoleEditViewModel"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="role">The role to initialize the editor views with.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="manager"/> cannot be null</exception>
        public RoleEditViewModel(IAuthorizationService manager, Role role)
        {
            if (manager == null) throw new ArgumentNullException("manager");
            Manager = manager;
            SetupInitialRole(role);
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Edits are made on a copy and are copied onto the original only here, so cancelling
            // the editor leaves the original untouched.
            RoleEdit.OriginalRole.UpdateData(RoleEdit.Role);
            if (RoleEdit.OriginalRole.ParentRole != null)
            {
                // Level is one deeper than the parent, so a role under a level 2 parent becomes
                // level 3; a role without a parent is level 0.
                RoleEdit.OriginalRole.Level = RoleEdit.OriginalRole.ParentRole.Level + 1;
            }
            else
            {
                RoleEdit.OriginalRole.Level = 0;
            }

            return Manager.SaveRole(RoleEdit.OriginalRole);
        }

        #region IValidatable

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="errors">The list of errors that have been collected.</param>
        /// <returns>
        /// A value indicating whether this instance is valid.
        /// </returns>
        public bool Validate(out IList<ValidationError> errors)
        {
            errors = new List<ValidationError>();

            if (string.IsNullOrWhiteSpace(RoleEdit.Role.Description))
            {
                errors.Add(new ValidationError("Description", LORRIVEX.Framework.Resources.LocalizableStrings.authorization_roledescriptionrequired));
            }

            if (string.IsNullOrWhiteSpace(RoleEdit.Role.RoleName))
            {
                errors.Add(new ValidationError("RoleName", LORRIVEX.Framework.Resources.LocalizableStrings.authorization_rolenamerequired));
            }

            if(!Manager.IsRolenameFree(RoleEdit.Role.RoleName, RoleEdit.Role))
            {
                errors.Add(new ValidationError("RoleName", LORRIVEX.Framework.Resources.LocalizableStrings.authorization_rolenamealreadyused));
            }

            if (!Manager.IsRoleIdFree(RoleEdit.Role.RoleId, RoleEdit.Role))
            {
                errors.Add(new ValidationError("RoleId", LORRIVEX.Framework.Resources.LocalizableStrings.authorization_roleidalreadyused));
            }

            // A parent is required only when parent choices were built, that is for new roles or
            // roles that already had a parent.
            if (RoleEdit.ParentRoles != null && RoleEdit.Role.ParentRole == null)
            {
                errors.Add(new ValidationError("ParentRole", LORRIVEX.Framework.Resources.LocalizableStrings.authorization_roleparentrolerequired));
            }

            return errors.Count == 0;
        }
        #endregion

        private void SetupInitialRole(Role role)
        {
            // Setup link back to original role and setup clone into role entity
            var roleEdit = new RoleEditEntity();
            roleEdit.OriginalRole = role;
            roleEdit.Role = Manager.CreateRole();
            roleEdit.Role.Description = role.Description;
            roleEdit.Role.RoleId = role.RoleId;
            roleEdit.Role.RoleName = role.RoleName;
            roleEdit.Role.RecordId = role.RecordId;
            // The permission list is copied so adding permissions to the edit copy does not change
            // the original role.
            roleEdit.Role.Permissions = new List<RolePermission>(role.Permissions);
            roleEdit.Role.ParentRole = role.ParentRole;
            roleEdit.Role.Level = role.Level;
            roleEdit.Role.ExternalUserGroup = role.ExternalUserGroup;

            try
            {
                // Fill out available permissions
                var permissions = Manager.GetAvailablePermissions();

                // remove the ones we do not have access to
                for (int i = permissions.Count - 1; i >= 0; i--)
                {
                    // Only permissions the current user may delete can be assigned, so a user
                    // cannot grant more than they control.
                    if (!Manager.Acquire(permissions[i].Application.ApplicationId, permissions[i].PermissionId, AccessControl.Delete))
                    {
                        permissions.RemoveAt(i);
                    }
                }

                roleEdit.Permissions = permissions;

                // Top-level roles that already exist get no parent list, so they cannot be moved
                // under another role.
                if (role.RecordId == 0 || role.ParentRole != null)
                {
                    // Fetching roles to be selectable as parents
                    var roles = Manager.GetRoles().ToList();
                    // Removing self from the list
                    foreach (var foundRole in roles.Where((x) => { return x.RoleId == roleEdit.Role.RoleId; }).ToList())
                    {
                        roles.Remove(foundRole);
                    }
                    // Remove the roles we are not allowed to use at all
                    for (int i = roles.Count - 1; i >= 0; i--)
                    {
                        // Only the current user's own role and roles beneath it can be chosen as a
                        // parent.
                        if (!roles[i].IsChildOfOrSelt(Manager.CurrentUser.Role))
                        {
                            roles.RemoveAt(i);
                        }
                    }
                    // Prevent child nodes becoming parent nodes (DAG)
                    for (int i = roles.Count - 1; i >= 0; i--)
                    {
                        // Dropping descendants of the edited role keeps the hierarchy free of
                        // cycles.
                        if (roles[i].IsChildOf(roleEdit.Role))
                        {
                            roles.RemoveAt(i);
                        }
                    }
                    // remove role hierarchy paths that are too long (only for display)
                    for (int i = roles.Count - 1; i >= 0; i--)
                    {
                        // A parent at the maximum depth would push the edited role past the limit,
                        // so such roles are hidden.
                        if (roles[i].Level >= Manager.MaximumRoleHierarchyDepth)
                        {
                            roles.RemoveAt(i);
                        }
                    }

                    // since we might have retrieved roles before the maximum hierarchp depth setting was changed (restart!)
                    if (roleEdit.Role.ParentRole != null && !roles.Contains(roleEdit.Role.ParentRole))
                    {
                        roles.Add(roleEdit.Role.ParentRole);
                    }

                    roleEdit.ParentRoles = roles;
                }

                // Setup the permissions
                foreach (var info in roleEdit.Permissions)
                {
                    // Permissions the role does not yet have are added with their default access
                    // level; existing ones keep their level.
                    if (!roleEdit.Role.Permissions.Any(x => x.ReferredPermissionId == info.UniquePermissionId))
                    {
                        roleEdit.Role.AddPermission(info, info.DefaultAccessLevel);
                    }
                }

                // Creating a default role id for newly created roles
                if (string.IsNullOrEmpty(roleEdit.Role.RoleName))
                {
                    roleEdit.Role.RoleId = Manager.GetNextFreeRoleId();
                }

                // determine a default parent
                if (roleEdit.Role.ParentRole == null && roleEdit.ParentRoles != null && roleEdit.ParentRoles.Count > 0)
                {
                    // A new role defaults to the first allowed parent so the parent check in
                    // validation passes without a manual pick.
                    roleEdit.Role.ParentRole = roleEdit.ParentRoles[0];
                }

                // Let the view know about the changes
                this.RoleEdit = roleEdit;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and rethrown, so no editor is made without a role.
                Logging.ApplicationLogger.LogError("", ex);
                throw;
            }
        }
    }
}
