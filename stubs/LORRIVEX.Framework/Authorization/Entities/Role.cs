using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Entities;

namespace LORRIVEX.Framework.Authorization.Entities
{
    public class Role : EntityBase<int>
    {
        public int RoleId { get; set; }

        public string RoleName { get; set; }

        public string Description { get; set; }

        public Role ParentRole { get; set; }

        public int Level { get; set; }

        public string ExternalUserGroup { get; set; }

        public List<RolePermission> Permissions { get; set; } = new List<RolePermission>();

        public void UpdateData(Role role)
        {
            throw new NotImplementedException();
        }

        public void AddPermission(PermissionInfo permission, AccessControl accessLevel)
        {
            throw new NotImplementedException();
        }

        public bool IsChildOf(Role role)
        {
            throw new NotImplementedException();
        }

        public bool IsChildOfOrSelt(Role role)
        {
            throw new NotImplementedException();
        }

        public bool CanBeHandledByCurrentUser(IList<PermissionInfo> availablePermissions, User currentUser, IList<int> specialPermissionIds)
        {
            throw new NotImplementedException();
        }
    }
}
