using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Entities;

namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// A role in the role hierarchy, with its access on each permission. RecordId is 0 until the
    /// role is saved.
    /// </summary>
    public class Role : EntityBase<int>
    {
        public int RoleId { get; set; }

        public string RoleName { get; set; }

        public string Description { get; set; }

        public Role ParentRole { get; set; }

        public int Level { get; set; }

        public string ExternalUserGroup { get; set; }

        public List<RolePermission> Permissions { get; set; } = new List<RolePermission>();

        /// <summary>
        /// Copies the edited values onto this role.
        /// </summary>
        public void UpdateData(Role role)
        {
            RoleId = role.RoleId;
            RoleName = role.RoleName;
            Description = role.Description;
            RecordId = role.RecordId;
            Permissions = role.Permissions;
            ParentRole = role.ParentRole;
            Level = role.Level;
            ExternalUserGroup = role.ExternalUserGroup;
        }

        public void AddPermission(PermissionInfo permission, AccessControl accessLevel)
        {
            Permissions.Add(new RolePermission { ReferredPermissionId = permission.UniquePermissionId, AccessLevel = accessLevel });
        }

        /// <summary>
        /// True when the role lies strictly below the given one, through its parents.
        /// </summary>
        public bool IsChildOf(Role role)
        {
            var seen = new HashSet<Role>();
            for (Role parent = ParentRole; parent != null && seen.Add(parent); parent = parent.ParentRole)
            {
                if (parent.RoleId == role.RoleId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the role is the given one or lies below it.
        /// </summary>
        public bool IsChildOfOrSelt(Role role)
        {
            return RoleId == role.RoleId || IsChildOf(role);
        }

        internal AccessControl GetAccessLevel(int uniquePermissionId)
        {
            RolePermission permission = Permissions.FirstOrDefault(p => p.ReferredPermissionId == uniquePermissionId);
            return permission == null ? AccessControl.None : permission.AccessLevel;
        }

        /// <summary>
        /// True when the role lies at or below the current user's role and, on every permission but
        /// the special ones, holds no more access than the current user.
        /// </summary>
        public bool CanBeHandledByCurrentUser(IList<PermissionInfo> availablePermissions, User currentUser, IList<int> specialPermissionIds)
        {
            return IsChildOfOrSelt(currentUser.Role) && User.HoldsNoMoreAccess(GetAccessLevel, availablePermissions, currentUser, specialPermissionIds);
        }
    }
}
