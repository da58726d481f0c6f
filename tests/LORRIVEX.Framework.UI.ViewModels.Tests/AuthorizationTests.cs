/*
 * Drives the authorization view models against an InMemoryAuthorizationService seeded with a
 * SYSTEM password and one permission, as the UI would. xUnit builds a new test class instance for
 * each test, so each test starts from a new service. The Login, AddRole and AddUser helpers go
 * through the real edit view models and assert that validation and saving succeed, giving later
 * steps a known state. Most of these steps first log in as SYSTEM, then add an Operator role under
 * System and users under it. Validation errors are compared as exact ordered sequences, and the
 * changed-user events are counted only from the point of subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.Authorization.UI.ViewModels.Helper;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.UI.ViewModels.Authorization;
using LORRIVEX.Framework.UI.ViewModels.Helpers;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class AuthorizationTests
    {
        /// <summary>
        /// SYSTEM's password in the seeded service; logging in with it produces the
        /// change-default-password warning.
        /// </summary>
        private const string SystemPassword = "Sys!Pass1";

        /// <summary>
        /// Counts SaveExternalAuthSettings calls and still runs the base save, so the settings test
        /// can check that exactly one save happened.
        /// </summary>
        private class Service : InMemoryAuthorizationService
        {
            public int SettingsSaves;

            /// <summary>
            /// One permission, application 7 with permission id 1 and default Access, is passed in
            /// besides the system password.
            /// </summary>
            public Service() : base(SystemPassword, new[] { new PermissionInfo { Application = new ApplicationInfo { ApplicationId = 7 }, PermissionId = 1, DefaultAccessLevel = AccessControl.Access } })
            {
            }

            public override bool SaveExternalAuthSettings()
            {
                SettingsSaves++;
                return base.SaveExternalAuthSettings();
            }
        }

        /// <summary>
        /// Lets a test imitate a card reader: assigning CardUid is enough for the view model to
        /// attempt a card login.
        /// </summary>
        private class CardLoginViewModel : LoginViewModel
        {
            public CardLoginViewModel(IAuthorizationService manager) : base(manager)
            {
            }

            public void CardRead(string cardUid)
            {
                CardUid = cardUid;
            }
        }

        /// <summary>
        /// A field initializer, so each test instance (one per test in xUnit) gets its own service
        /// holding only the seeded data.
        /// </summary>
        private readonly Service _service = new Service();

        /// <summary>
        /// A new LoginViewModel on each call; on success the service's CurrentUser becomes the
        /// given user.
        /// </summary>
        private bool Login(string userName, string password)
        {
            return new LoginViewModel(_service) { UserName = userName, Password = password }.Login();
        }

        /// <summary>
        /// GetRoleEditViewModel(null) starts a new role. Its permission list is searched for the
        /// user-management permission of the authorization application by its unique id, and that
        /// entry gets the wanted access level.
        /// </summary>
        private Role AddRole(string name, Role parent, AccessControl userManagement)
        {
            var edit = new RoleOverviewViewModel(_service).GetRoleEditViewModel(null);
            edit.RoleEdit.Role.RoleName = name;
            edit.RoleEdit.Role.Description = name + " role";
            edit.RoleEdit.Role.ParentRole = parent;
            // Single throws unless exactly one permission matches, so a changed permission set
            // fails here rather than later.
            int userManagementId = _service.GetAvailablePermissions().Single(p => p.Application.ApplicationId == _service.AuthorizationApplicationId && p.PermissionId == _service.UserManagementPermissionId).UniquePermissionId;
            edit.RoleEdit.Role.Permissions.Single(p => p.ReferredPermissionId == userManagementId).AccessLevel = userManagement;
            // Asserting Validate makes a bad fixture fail at the point where it was built, not at
            // Save.
            Assert.True(edit.Validate(out IList<ValidationError> errors));
            Assert.True(edit.Save());
            // Returns OriginalRole, which later assertions compare by reference, for example with
            // Assert.Same on a user's role.
            return edit.RoleEdit.OriginalRole;
        }

        private User AddUser(string name, string password, Role role, string cardUid = null)
        {
            var edit = new UserOverviewViewModel(_service).GetUserEditViewModel(null);
            edit.UserEdit.User.UserName = name;
            edit.UserEdit.User.DisplayName = name;
            edit.UserEdit.User.Role = role;
            edit.UserEdit.User.CardUID = cardUid;
            // Both password fields get the same value so the match check passes.
            edit.UserEdit.Password = edit.UserEdit.PasswordRepeated = password;
            Assert.True(edit.Validate(out IList<ValidationError> errors));
            Assert.True(edit.Save());
            return edit.UserEdit.OriginalUser;
        }

        /// <summary>
        /// Looked up on each access by SystemRoleId, so it follows the service's current role list.
        /// </summary>
        private Role SystemRole
        {
            get { return _service.GetRoles().Single(r => r.RoleId == _service.SystemRoleId); }
        }

        [Fact]
        public void LoginChecksNameAndPasswordAndWarnsAboutTheDefaultPassword()
        {
            // A name alone leaves login disabled; the next line shows that setting a password
            // enables it.
            var login = new LoginViewModel(_service) { UserName = "SYSTEM" };
            Assert.False(login.IsLoginEnabled);
            login.Password = "wrong";
            Assert.True(login.IsLoginEnabled);
            // A wrong password and an unknown name give different DisplayError messages, and each
            // Login replaces the previous message.
            Assert.False(login.Login());
            Assert.Equal(LocalizableStrings.authorization_errorpasswordincorrect, login.DisplayError);
            login.UserName = "nobody";
            Assert.False(login.Login());
            Assert.Equal(LocalizableStrings.authorization_errorusernotfound, login.DisplayError);

            var warnings = new List<string>();
            // Records every requested message and answers Ok, so Login can carry on without a real
            // dialog.
            MessageRequestedEventHandler handler = (message, type, ex) => { warnings.Add(message); return MessageResult.Ok; };
            // The event is static and survives the test, so the handler is removed in finally even
            // if an assertion fails.
            MessageServiceHelper.MessageRequestedEvent += handler;
            try
            {
                login.UserName = "SYSTEM";
                login.Password = SystemPassword;
                Assert.True(login.Login());
            }
            finally
            {
                MessageServiceHelper.MessageRequestedEvent -= handler;
            }
            Assert.True(login.AuthenticationSuccessful);
            Assert.Equal("SYSTEM", _service.CurrentUser.UserName);
            // Exactly one message is shown, and it is the change-default-password warning.
            Assert.Equal(new[] { LocalizableStrings.authorization_changedefaultpassword }, warnings);
        }

        [Fact]
        public void ACardLogsItsUserIn()
        {
            Login("SYSTEM", SystemPassword);
            AddUser("anna", "Anna2024x", AddRole("Operator", SystemRole, AccessControl.Access), "04A1B2");
            var login = new CardLoginViewModel(_service);
            int completed = 0;
            // Counts completions, to check that one card read raises the event once.
            login.LoggedWithCardCompleted += (s, e) => completed++;

            // A known card UID logs its user in without any name or password.
            login.CardRead("04A1B2");
            Assert.Equal(1, completed);
            Assert.True(login.AuthenticationSuccessful);
            Assert.Equal("anna", _service.CurrentUser.UserName);

            // An unknown UID leaves AuthenticationSuccessful false.
            login.CardRead("FFFF");
            Assert.False(login.AuthenticationSuccessful);
        }

        [Fact]
        public void LostPasswordShowsAChallengeAndIsRefused()
        {
            // Cast to the concrete type to reach Challenge and Response; no user is logged in
            // first.
            var lost = (LostPasswordViewModel)new LoginViewModel(_service).GetLostPasswordViewModel("SYSTEM");
            // The challenge must be numeric text.
            Assert.True(int.TryParse(lost.Challenge, out int challenge));
            Assert.Equal("SYSTEM", lost.SelectedUserName);
            // AllowLogin stays false until a response is entered.
            Assert.False(lost.AllowLogin);
            lost.Response = "123456";
            Assert.True(lost.AllowLogin);
            // The in-memory service refuses the challenge login, shows the error and gives the
            // not-supported-server-side message.
            Assert.False(lost.Login());
            Assert.True(lost.ShowError);
            Assert.Equal(LocalizableStrings.authorization_errornotsupportedserverside, lost.Error);
        }

        [Fact]
        public void UsersAreValidatedSavedAndCanLogIn()
        {
            Login("SYSTEM", SystemPassword);
            Role operatorRole = AddRole("Operator", SystemRole, AccessControl.Access);
            var users = new UserOverviewViewModel(_service);
            var edit = users.GetUserEditViewModel(null);
            // With SYSTEM the only user so far, the new user is given id 2 before it is saved.
            Assert.Equal(2, edit.UserEdit.User.UserId);

            Assert.False(edit.Validate(out IList<ValidationError> errors));
            // InvalidValue carries the property name here, and the order is checked exactly, so
            // changing the order of the view model's checks breaks this line.
            Assert.Equal(new[] { "DisplayName", "UserName", "Password", "PasswordRepeated", "UserRole" }, errors.Select(e => e.InvalidValue));

            edit.UserEdit.User.UserName = "system";
            edit.UserEdit.User.DisplayName = "Anna";
            edit.UserEdit.User.Role = operatorRole;
            edit.UserEdit.Password = "anna";
            edit.UserEdit.PasswordRepeated = "Anna";
            Assert.False(edit.Validate(out errors));
            // Worked case: "anna" against "Anna" counts as a mismatch, so the password comparison
            // is case-sensitive, and the mismatch is reported twice. "system" clashes with
            // "SYSTEM", so the name check ignores case. "anna" is also rejected as insecure.
            Assert.Equal(new[] { LocalizableStrings.authorization_userpasswordnomatch, LocalizableStrings.authorization_userpasswordnomatch, LocalizableStrings.authorization_usernamealreadyused, LocalizableStrings.authorization_userpasswordinsecure },
                errors.Select(e => e.ErrorDescription));

            edit.UserEdit.User.UserName = "anna";
            // "Anna2024x" passes the security check that "anna" failed.
            edit.UserEdit.Password = edit.UserEdit.PasswordRepeated = "Anna2024x";
            Assert.True(edit.Validate(out errors));
            Assert.True(edit.Save());
            User anna = _service.GetUsers().Single(u => u.UserName == "anna");
            // The stored hash equals CalculatePasswordHash of the plain password.
            Assert.Equal(_service.CalculatePasswordHash("Anna2024x"), anna.PasswordHash);

            int loggedIn = 0, details = 0;
            // Subscribed after saving, so only the login and the later edit are counted.
            users.LoggedInUserChanged += (s, e) => loggedIn++;
            users.LoggedInUserDetailsChanged += (s, e) => details++;
            Assert.True(Login("anna", "Anna2024x"));
            Assert.Equal(1, loggedIn);
            // Logging in changes the logged-in user but does not count as a change to that user's
            // details.
            Assert.Equal(0, details);

            var again = users.GetUserEditViewModel(anna);
            again.UserEdit.User.DisplayName = "Anna B.";
            Assert.True(again.Validate(out errors));
            Assert.True(again.Save());
            // Saving the logged-in user raises the details event once and not the logged-in event,
            // and CurrentUser takes the new display name.
            Assert.Equal(1, details);
            Assert.Equal(1, loggedIn);
            Assert.Equal("Anna B.", _service.CurrentUser.DisplayName);
            // Editing without setting a password keeps the old one, so the same login still works.
            Assert.True(Login("anna", "Anna2024x"));
        }

        [Fact]
        public void UserChecksFollowTheCurrentUsersRights()
        {
            Login("SYSTEM", SystemPassword);
            User anna = AddUser("anna", "Anna2024x", AddRole("Operator", SystemRole, AccessControl.Access));
            var users = new UserOverviewViewModel(_service);
            User system = users.Users.Single(u => u.UserName == "SYSTEM");
            Assert.True(users.CanCurrentUserCreateUser());
            Assert.True(users.CanBeEditedByCurrentUser(anna));
            Assert.True(users.CanBeDeletedByCurrentUser(anna));
            Assert.True(users.CanBeHandledByCurrentUser(anna));
            // Even SYSTEM cannot delete itself, and DeleteUser refuses instead of throwing.
            Assert.False(users.CanBeDeletedByCurrentUser(system));
            Assert.False(users.DeleteUser(system));

            // The added user's Operator role has Access on user management. That lets the user
            // edit their own account but not create users, modify others, delete themselves or
            // handle SYSTEM.
            Login("anna", "Anna2024x");
            Assert.False(users.CanCurrentUserCreateUser());
            // The method name is spelled as the view model declares it.
            Assert.False(users.CanCurrenUserModifyUsers());
            Assert.False(users.CanBeEditedByCurrentUser(system));
            Assert.True(users.CanBeEditedByCurrentUser(anna));
            Assert.False(users.CanBeDeletedByCurrentUser(anna));
            Assert.False(users.CanBeHandledByCurrentUser(system));
        }

        [Fact]
        public void RolesAreValidatedNestedAndDeleted()
        {
            Login("SYSTEM", SystemPassword);
            var roles = new RoleOverviewViewModel(_service);
            var edit = roles.GetRoleEditViewModel(null);
            // A new role starts with the system role as its parent.
            Assert.Equal(_service.SystemRoleId, edit.RoleEdit.Role.ParentRole.RoleId);
            edit.RoleEdit.Role.ParentRole = null;
            Assert.False(edit.Validate(out IList<ValidationError> errors));
            // With the parent cleared, the errors come in this exact order: Description, RoleName,
            // ParentRole.
            Assert.Equal(new[] { "Description", "RoleName", "ParentRole" }, errors.Select(e => e.InvalidValue));
            edit.RoleEdit.Role.RoleName = "System";
            Assert.False(edit.Validate(out errors));
            Assert.Contains(LocalizableStrings.authorization_rolenamealreadyused, errors.Select(e => e.ErrorDescription));

            Role operatorRole = AddRole("Operator", SystemRole, AccessControl.Access);
            Role trainee = AddRole("Trainee", operatorRole, AccessControl.None);
            Assert.Equal(1, operatorRole.Level);
            // Level is one more than the parent's: Operator under System is 1, Trainee under
            // Operator is 2.
            Assert.Equal(2, trainee.Level);
            // Operator's parent choices list only System, leaving out the role itself and its
            // child Trainee.
            Assert.Equal(new[] { "System" }, roles.GetRoleEditViewModel(operatorRole).RoleEdit.ParentRoles.Select(r => r.RoleName));

            // This overview was built before the roles were added, so it reloads them before
            // GetOtherRoles.
            roles.RefreshRoles();
            Assert.Equal(new[] { trainee }, roles.GetOtherRoles(operatorRole));
            User tom = AddUser("tom", "Tom2024xx", trainee);
            Assert.True(roles.CanBeHandledByCurrentUser(operatorRole));
            Assert.True(roles.CanBeDeletedByCurrentUser(trainee));
            Assert.False(roles.CanBeDeletedByCurrentUser(SystemRole));
            int loggedIn = 0, details = 0;
            roles.LoggedInUserChanged += (s, e) => loggedIn++;
            roles.LoggedInUserDetailsChanged += (s, e) => details++;
            Login("tom", "Tom2024xx");
            // The Trainee user's login raises the logged-in event once and the details event not
            // at all.
            Assert.Equal(new[] { 1, 0 }, new[] { loggedIn, details });
            // Trainee has no user-management access (None), so that user may not handle, edit or
            // create roles.
            Assert.False(roles.CanBeHandledByCurrentUser(operatorRole));
            Assert.False(roles.CanBeEditedByCurrentUser(trainee));
            Assert.False(roles.CanCurrentUserCreateRole());

            // The first argument is the role to delete and the second the role its users move to.
            // Moving Operator into its own child is refused, while deleting Trainee moves its user
            // to Operator, the same instance.
            Assert.False(roles.DeleteRole(operatorRole, trainee));
            Assert.True(roles.DeleteRole(trainee, operatorRole));
            Assert.Same(operatorRole, tom.Role);

            var select = new SelectRoleViewModel(new List<Role> { operatorRole });
            var changed = new List<string>();
            select.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            select.SelectedRole = operatorRole;
            // IsModified notifications are filtered out, so the check holds whether or not that
            // property is raised too.
            Assert.Equal(new[] { "SelectedRole" }, changed.Where(n => n != "IsModified"));
        }

        [Fact]
        public void ExternalAuthenticationSettingsValidateSaveAndReset()
        {
            // Cast to reach Configuration and the connection flags; no login is needed for this
            // view model.
            var settings = (ExternAuthSettingsViewModel)new RoleOverviewViewModel(_service).GetExternAuthSettingsViewModel();
            settings.Configuration.SelectedAuthenticationType = ExternAuthSettings.AuthenticationType.ActiveDirectory;
            Assert.False(settings.Validate(out IList<ValidationError> errors));
            // ActiveDirectory needs a Domain, and that is the only error; the Machine type then
            // validates with none.
            Assert.Equal("Domain", errors.Single().InvalidValue);
            settings.Configuration.SelectedAuthenticationType = ExternAuthSettings.AuthenticationType.Machine;
            Assert.True(settings.Validate(out errors));

            Assert.True(settings.Save());
            // One Save leads to exactly one SaveExternalAuthSettings call on the service.
            Assert.Equal(1, _service.SettingsSaves);

            settings.ConnectionUnsuccessful = true;
            settings.Configuration.Domain = "corp.example";
            // Changing the domain clears both connection results, so an old test result does not
            // stay shown for new settings.
            Assert.False(settings.ConnectionUnsuccessful);
            Assert.False(settings.ConnectionSuccessful);
        }
    }
}
