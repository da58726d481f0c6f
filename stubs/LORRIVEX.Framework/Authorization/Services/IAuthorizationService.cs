using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.Authorization.Services
{
    /// <summary>
    /// Signs users in and keeps users, roles and their permissions.
    /// </summary>
    public interface IAuthorizationService
    {
        event EventHandler LoggedInUserChanged;

        event EventHandler LoggedInUserDetailsChanged;

        User CurrentUser { get; }

        int SystemUserId { get; }

        int SystemRoleId { get; }

        string SystemUserPassword { get; }

        bool CheckForSystemDefaultPassword { get; }

        short AuthorizationApplicationId { get; }

        int UserManagementPermissionId { get; }

        int RoleManagementPermissionId { get; }

        int MaximumRoleHierarchyDepth { get; }

        bool SecurePasswordRequired { get; }

        bool AllowAutoLogout { get; set; }

        bool UseAutoLogout { get; set; }

        int AutoLogoutTimeout { get; set; }

        bool AllowUsersModifyAutologout { get; set; }

        List<string> AvailableUserNames { get; }

        bool AllowTemporaryAccess { get; }

        string TemporaryAccessApplicationReference { get; }

        bool AllowCardReaderLogin { get; }

        string CardReaderType { get; }

        string CardReaderPort { get; }

        string CardReaderSerial { get; }

        string CardReaderMasterKey { get; }

        ExternAuthSettings ExternalAuthSettings { get; }

        User Login(string userName, string password, out LoginError error);

        User LoginWithCard(string cardUid);

        int GetTemporaryChallange();

        User LoginTemporary(string userName, string response, out LoginError error);

        bool Acquire(short applicationId, int permissionId, AccessControl accessLevel);

        string CalculatePasswordHash(string password);

        List<PermissionInfo> GetAvailablePermissions();

        IList<int> GetSpecialPermissionIds();

        IList<User> GetUsers();

        IList<Role> GetRoles();

        User CreateUser();

        Role CreateRole();

        bool SaveUser(User user);

        bool SaveRole(Role role);

        bool DeleteUser(int userId);

        bool DeleteRole(int roleId, int? moveUsersToRoleId);

        int GetNextFreeUserId();

        int GetNextFreeRoleId();

        bool IsUsernameFree(string userName, User user);

        bool IsUserIdFree(int userId, User user);

        bool IsCardUIDFree(string cardUid, User user);

        bool IsRolenameFree(string roleName, Role role);

        bool IsRoleIdFree(int roleId, Role role);

        bool SaveExternalAuthSettings();
    }
}
