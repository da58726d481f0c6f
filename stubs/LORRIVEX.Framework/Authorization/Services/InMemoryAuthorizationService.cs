// Stand-in for the sign-in service of a real installation, which is not rebuilt here. It keeps
// users and roles in memory and knows only the SYSTEM user in the system role until others are
// saved. Temporary access needs the vendor's server to answer a challenge, so it is always refused.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.Authorization.Services
{
    public class InMemoryAuthorizationService : IAuthorizationService
    {
        private readonly List<User> _users = new List<User>();
        private readonly List<Role> _roles = new List<Role>();
        private readonly List<PermissionInfo> _permissions;
        private readonly Random _random = new Random();

        /// <summary>
        /// Holds the SYSTEM user, signing in with the system password, in the system role with full
        /// rights on the application's permissions and on its own user and role management.
        /// </summary>
        public InMemoryAuthorizationService(string systemUserPassword, IEnumerable<PermissionInfo> applicationPermissions)
        {
            SystemUserPassword = systemUserPassword;
            var application = new ApplicationInfo { ApplicationId = AuthorizationApplicationId };
            _permissions = new List<PermissionInfo>
            {
                new PermissionInfo { Application = application, PermissionId = UserManagementPermissionId, DefaultAccessLevel = AccessControl.None },
                new PermissionInfo { Application = application, PermissionId = RoleManagementPermissionId, DefaultAccessLevel = AccessControl.None }
            };
            _permissions.AddRange(applicationPermissions);

            var systemRole = new Role { RoleId = SystemRoleId, RecordId = 1, RoleName = "System", Description = "System" };
            _permissions.ForEach(p => systemRole.AddPermission(p, AccessControl.Delete));
            _roles.Add(systemRole);
            _users.Add(new User { UserId = SystemUserId, RecordId = 1, UserName = "SYSTEM", DisplayName = "System", Role = systemRole, PasswordHash = CalculatePasswordHash(systemUserPassword) });
        }

        public event EventHandler LoggedInUserChanged;

        public event EventHandler LoggedInUserDetailsChanged;

        public User CurrentUser { get; private set; }

        public int SystemUserId { get { return 1; } }

        public int SystemRoleId { get { return 1; } }

        public string SystemUserPassword { get; private set; }

        public bool CheckForSystemDefaultPassword { get { return true; } }

        public short AuthorizationApplicationId { get { return 1; } }

        public int UserManagementPermissionId { get { return 1; } }

        public int RoleManagementPermissionId { get { return 2; } }

        public int MaximumRoleHierarchyDepth { get; set; } = 5;

        public bool SecurePasswordRequired { get; set; } = true;

        public bool AllowAutoLogout { get; set; }

        public bool UseAutoLogout { get; set; }

        public int AutoLogoutTimeout { get; set; } = 300;

        public bool AllowUsersModifyAutologout { get; set; }

        public List<string> AvailableUserNames
        {
            get { return _users.Select(u => u.UserName).ToList(); }
        }

        public bool AllowTemporaryAccess { get { return false; } }

        public string TemporaryAccessApplicationReference { get; set; } = string.Empty;

        public bool AllowCardReaderLogin { get; set; }

        public string CardReaderType { get; set; }

        public string CardReaderPort { get; set; }

        public string CardReaderSerial { get; set; }

        public string CardReaderMasterKey { get; set; }

        public ExternAuthSettings ExternalAuthSettings { get; } = new ExternAuthSettings();

        public User Login(string userName, string password, out LoginError error)
        {
            User user = _users.FirstOrDefault(u => u.UserName == userName);
            error = user == null ? LoginError.UserNotFound : user.PasswordHash != CalculatePasswordHash(password) ? LoginError.PasswordIncorrect : LoginError.None;
            return error == LoginError.None ? SetCurrentUser(user) : null;
        }

        public User LoginWithCard(string cardUid)
        {
            User user = _users.FirstOrDefault(u => !string.IsNullOrEmpty(u.CardUID) && u.CardUID == cardUid);
            return user == null ? null : SetCurrentUser(user);
        }

        public int GetTemporaryChallange()
        {
            lock (_random)
            {
                return _random.Next(100000, 1000000);
            }
        }

        /// <summary>
        /// Always refused: only the vendor's server can answer a challenge.
        /// </summary>
        public User LoginTemporary(string userName, string response, out LoginError error)
        {
            error = LoginError.NotSupportedServerSide;
            return null;
        }

        /// <summary>
        /// True when the current user holds every right of the level asked on the permission.
        /// </summary>
        public bool Acquire(short applicationId, int permissionId, AccessControl accessLevel)
        {
            PermissionInfo permission = _permissions.FirstOrDefault(p => p.Application.ApplicationId == applicationId && p.PermissionId == permissionId);
            return CurrentUser != null && permission != null && (CurrentUser.GetAccessLevel(permission.UniquePermissionId) & accessLevel) == accessLevel;
        }

        public string CalculatePasswordHash(string password)
        {
            using (var sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)).Select(b => b.ToString("x2")));
            }
        }

        public List<PermissionInfo> GetAvailablePermissions()
        {
            return new List<PermissionInfo>(_permissions);
        }

        public IList<int> GetSpecialPermissionIds()
        {
            return new List<int>();
        }

        public IList<User> GetUsers()
        {
            return new List<User>(_users);
        }

        public IList<Role> GetRoles()
        {
            return new List<Role>(_roles);
        }

        public User CreateUser()
        {
            return new User();
        }

        public Role CreateRole()
        {
            return new Role();
        }

        /// <summary>
        /// Stores a new user, or the saved one in place of the stored one with its RecordId.
        /// </summary>
        public bool SaveUser(User user)
        {
            Store(_users, user);
            if (CurrentUser != null && CurrentUser.UserId == user.UserId)
            {
                CurrentUser = user;
                LoggedInUserDetailsChanged?.Invoke(this, EventArgs.Empty);
            }
            return true;
        }

        public bool SaveRole(Role role)
        {
            Store(_roles, role);
            return true;
        }

        public bool DeleteUser(int userId)
        {
            return userId != SystemUserId && _users.RemoveAll(u => u.UserId == userId) > 0;
        }

        /// <summary>
        /// Deletes a role that has no child roles and moves its users to the given role; a role
        /// that still has users can't be deleted without one.
        /// </summary>
        public bool DeleteRole(int roleId, int? moveUsersToRoleId)
        {
            Role role = _roles.FirstOrDefault(r => r.RoleId == roleId);
            Role target = _roles.FirstOrDefault(r => r.RoleId == moveUsersToRoleId && r.RoleId != roleId);
            List<User> users = _users.Where(u => u.Role != null && u.Role.RoleId == roleId).ToList();
            if (role == null || roleId == SystemRoleId || _roles.Any(r => r.ParentRole != null && r.ParentRole.RoleId == roleId) || (users.Count > 0 && target == null))
            {
                return false;
            }
            users.ForEach(u => u.Role = target);
            return _roles.Remove(role);
        }

        public int GetNextFreeUserId()
        {
            return _users.Max(u => u.UserId) + 1;
        }

        public int GetNextFreeRoleId()
        {
            return _roles.Max(r => r.RoleId) + 1;
        }

        public bool IsUsernameFree(string userName, User user)
        {
            return !_users.Any(u => IsOther(u, user) && string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsUserIdFree(int userId, User user)
        {
            return !_users.Any(u => IsOther(u, user) && u.UserId == userId);
        }

        public bool IsCardUIDFree(string cardUid, User user)
        {
            return string.IsNullOrEmpty(cardUid) || !_users.Any(u => IsOther(u, user) && u.CardUID == cardUid);
        }

        public bool IsRolenameFree(string roleName, Role role)
        {
            return !_roles.Any(r => IsOther(r, role) && string.Equals(r.RoleName, roleName, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsRoleIdFree(int roleId, Role role)
        {
            return !_roles.Any(r => IsOther(r, role) && r.RoleId == roleId);
        }

        public virtual bool SaveExternalAuthSettings()
        {
            return true;
        }

        private User SetCurrentUser(User user)
        {
            user.LastLogin = DateTime.Now;
            CurrentUser = user;
            LoggedInUserChanged?.Invoke(this, EventArgs.Empty);
            return user;
        }

        /// <summary>
        /// A stored record is another than the edited one unless it has the edited one's RecordId;
        /// a new one, with RecordId 0, has none yet.
        /// </summary>
        private static bool IsOther<T>(T stored, T edited) where T : LORRIVEX.Framework.Entities.EntityBase<int>
        {
            return edited.RecordId == 0 || stored.RecordId != edited.RecordId;
        }

        private static void Store<T>(List<T> records, T record) where T : LORRIVEX.Framework.Entities.EntityBase<int>
        {
            int index = records.FindIndex(r => record.RecordId != 0 && r.RecordId == record.RecordId);
            if (index >= 0)
            {
                records[index] = record;
            }
            else
            {
                record.RecordId = records.Max(r => r.RecordId) + 1;
                records.Add(record);
            }
        }
    }
}
