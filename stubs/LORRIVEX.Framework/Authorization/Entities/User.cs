using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Entities;

namespace LORRIVEX.Framework.Authorization.Entities
{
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

        public void UpdateData(User user)
        {
            throw new NotImplementedException();
        }

        public static bool IsPasswordSecure(string password)
        {
            throw new NotImplementedException();
        }

        public bool CanBeHandledByCurrentUser(IList<PermissionInfo> availablePermissions, User currentUser, IList<int> specialPermissionIds)
        {
            throw new NotImplementedException();
        }
    }
}
