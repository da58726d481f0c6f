using System.Collections.Generic;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.UI.ViewModels.Helper;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces
{
    /// <summary>
    /// interface for a role entity view model
    /// </summary>
    public interface IRoleEditViewModel : IViewModel
    {
        /// <summary>
        /// the currently selected user entity
        /// </summary>
        RoleEditEntity RoleEdit { get; }

        /// <summary>
        /// Occurs when the selected role is changed from outside to this view model
        /// </summary>
        event System.EventHandler RoleChanged;

        /// <summary>
        /// Gets the id of the system role.
        /// </summary>
        int SystemRoleId { get; }

        /// <summary>
        /// Gets the authorization application id.
        /// </summary>
        short AuthorizationApplicationId { get; }

        /// <summary>
        /// Gets the available permissions.
        /// </summary>
        IList<PermissionInfo> AvailablePermissions { get; }

        /// <summary>
        /// Gets the external user groups.
        /// </summary>
        IList<string> ExternalUserGroups { get; }

        /// <summary>
        /// Gets a value indicating whether external groups can be used to create permission.
        /// </summary>
        bool AllowExternalGroups { get; }

        /// <summary>
        /// Saves the selected role.
        /// </summary>
        /// <returns><c>true</c> if saving was successful; otherwise, <c>false</c>.</returns>
        bool Save();

        /// <summary>
        /// Validates the role specified in the property RoleEdit.
        /// </summary>
        /// <param name="errors">The resulting errors.</param>
        /// <returns><c>true</c> if validation was successful; otherwise, <c>false</c>.</returns>
        bool Validate(out IList<ValidationError> errors);
    }
}
