using System.Collections.Generic;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces
{
    /// <summary>
    /// Interface for a role selection viewmodel
    /// </summary>
    public interface ISelectRoleViewModel : IViewModel
    {
        /// <summary>
        /// Gets the available roles.
        /// </summary>
        IList<Role> AvailableRoles { get; }
        /// <summary>
        /// Gets the selected role.
        /// </summary>
        Role SelectedRole { get; set; }
    }
}
