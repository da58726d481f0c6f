using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces
{
    /// <summary>
    /// Interface for the role overview view model
    /// </summary>
    public interface IRoleOverviewViewModel : IViewModel
    {
        /// <summary>
        /// Gets the roles.
        /// </summary>
        IList<Role> Roles { get; }

        /// <summary>
        /// Gets the total role count.
        /// </summary>
        int TotalRoleCount { get; }

        /// <summary>
        /// Gets or sets a value indicating whether external authentication is allowed.
        /// </summary>
        bool AllowExternalAuthentication { get; set; }

        /// <summary>
        /// Gets the id of the system role.
        /// </summary>
        int SystemRoleId { get; }

        /// <summary>
        /// Event raised when the logged in user has been changed in the authorization system
        /// </summary>
        event EventHandler LoggedInUserChanged;
        /// <summary>
        /// Event raised, when some details of the logged in user have changed
        /// </summary>
        event EventHandler LoggedInUserDetailsChanged;
        /// <summary>
        /// Event raised when the list of roles has changed
        /// </summary>
        event EventHandler RolesListChanged;

        /// <summary>
        /// Refreshes the roles.
        /// </summary>
        void RefreshRoles();

        /// <summary>
        /// Determines whether the specified role can be handled by the current user.
        /// </summary>
        /// <param name="roleToCheck">The role to check.</param>
        /// <returns>
        /// 	<c>true</c> if the specified role to check can be handled by the current user; otherwise, <c>false</c>.
        /// </returns>
        bool CanBeHandledByCurrentUser(Role roleToCheck);

        /// <summary>
        /// Determines whether the given role can be edited by the current user.
        /// </summary>
        /// <param name="roleToCheck">The role to check.</param>
        /// <returns>
        ///   <c>true</c> if the specified role to check can be edited by the current user; otherwise, <c>false</c>.
        /// </returns>
        bool CanBeEditedByCurrentUser(Role roleToCheck);

        /// <summary>
        /// Determines whether the specified role can be deleted by the current user.
        /// </summary>
        /// <param name="roleToCheck">The role to check.</param>
        /// <returns>
        /// 	<c>true</c> if the specified role to check can be deleted by the current user; otherwise, <c>false</c>.
        /// </returns>
        bool CanBeDeletedByCurrentUser(Role roleToCheck);

        /// <summary>
        /// Determines whether current user can create role.
        /// </summary>
        /// <returns><c>true</c> if the [is create role allowed]; otherwise, <c>false</c>.</returns>
        bool CanCurrentUserCreateRole();

        /// <summary>
        /// Deletes the role.
        /// </summary>
        /// <param name="roleToDelete">The role to delete.</param>
        /// <param name="moveUsersToRole">The role the users should be moved to.</param>
        /// <returns><c>true</c> if deletion was successful; otherwise, <c>false</c>.</returns>
        bool DeleteRole(Role roleToDelete, Role moveUsersToRole);

        /// <summary>
        /// Gets the roles excluding the given role to exclude.
        /// </summary>
        /// <param name="roleToExclude">The role to exclude.</param>
        /// <returns>List of roles that are available to move user to.</returns>
        List<Role> GetOtherRoles(Role roleToExclude);

        /// <summary>
        /// Gets the role edit view model.
        /// </summary>
        /// <param name="roleToEdit">The role to edit.</param>
        /// <returns>An <c>IRoleEditViewModel</c> instance.</returns>
        IRoleEditViewModel GetRoleEditViewModel(Role roleToEdit);

            /// <summary>
        /// Gets the Extern authentication view model.
        /// </summary>
        /// <returns>an instance of the external authentication viewmodel</returns>
        IExternAuthSettingsViewModel GetExternAuthSettingsViewModel();
    }
}
