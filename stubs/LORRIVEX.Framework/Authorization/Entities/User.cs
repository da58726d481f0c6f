using System;
using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Entities;

namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// A user account: its role, its own permissions over the role's, and its password hash.
    /// </summary>
    public class User : EntityBase<int>
    {
        public int UserId { get; set; }

        public string UserName { get; set; }

        public string DisplayName { get; set; }

        public Role Role { get; set; }

        public DateTime LastLogin { get; set; }

        public string CardUID { get; set; }

        public string PasswordHash { get; set; }

        public List<UserPermission> Permissions { get; set; } = new List<UserPermission>();

        /// <summary>
        /// Copies the edited values onto this user; a copy without a password hash keeps this one's.
        /// </summary>
        public void UpdateData(User user)
        {
            UserId = user.UserId;
            UserName = user.UserName;
            DisplayName = user.DisplayName;
            Role = user.Role;
            LastLogin = user.LastLogin;
            RecordId = user.RecordId;
            CardUID = user.CardUID;
            Permissions = user.Permissions;
            if (!string.IsNullOrEmpty(user.PasswordHash))
            {
                PasswordHash = user.PasswordHash;
            }
        }

        /// <summary>
        /// At least 8 characters with an upper-case letter, a lower-case letter and a digit.
        /// </summary>
        public static bool IsPasswordSecure(string password)
        {
            return password != null && password.Length >= 8 && password.Any(char.IsUpper) && password.Any(char.IsLower) && password.Any(char.IsDigit);
        }

        /// <summary>
        /// The user's own access on the permission, else its role's.
        /// </summary>
        internal AccessControl GetAccessLevel(int uniquePermissionId)
        {
            UserPermission own = Permissions == null ? null : Permissions.FirstOrDefault(p => p.ReferredPermissionId == uniquePermissionId);
            return own != null ? own.AccessLevel : Role == null ? AccessControl.None : Role.GetAccessLevel(uniquePermissionId);
        }

        /// <summary>
        /// True when this user's role lies at or below the current user's role and, on every
        /// permission but the special ones, this user holds no more access than the current user.
        /// </summary>
        public bool CanBeHandledByCurrentUser(IList<PermissionInfo> availablePermissions, User currentUser, IList<int> specialPermissionIds)
        {
            return Role != null && Role.IsChildOfOrSelt(currentUser.Role) && HoldsNoMoreAccess(GetAccessLevel, availablePermissions, currentUser, specialPermissionIds);
        }

        /// <summary>
        /// True when, on every permission but the special ones, the given access levels hold no
        /// right that the current user lacks.
        /// </summary>
        internal static bool HoldsNoMoreAccess(Func<int, AccessControl> accessLevel, IList<PermissionInfo> availablePermissions, User currentUser, IList<int> specialPermissionIds)
        {
            return availablePermissions.Where(p => !specialPermissionIds.Contains(p.UniquePermissionId))
                .All(p => (accessLevel(p.UniquePermissionId) & ~currentUser.GetAccessLevel(p.UniquePermissionId)) == 0);
        }
    }
}
