using System;
using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.Authorization.UI.ViewModels.Helper;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces;
using LORRIVEX.Logging;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization
{
    /// <summary>
    /// the view model of the User account management view
    /// </summary>
    public class UserEditViewModel : ViewModelBase, IUserEditViewModel
    {
        private UserEditEntity _userEdit;
        /// <summary>
        /// the currently selected user entity
        /// </summary>
        public UserEditEntity UserEdit
        {
            get { return _userEdit; }
            set
            {
                _userEdit = value;
                if (UserChanged != null)
                    UserChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the selected user is changed from outside to this view model
        /// </summary>
        public event EventHandler UserChanged;

        /// <summary>
        /// Gets the authorization manager.
        /// </summary>
        protected IAuthorizationService Manager { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [allow card reader login].
        /// </summary>
        /// <value><c>true</c> if [allow card reader login]; otherwise, <c>false</c>.</value>
        public bool AllowCardReaderLogin
        {
            get
            {
                return Manager.AllowCardReaderLogin;
            }
        }

        /// <summary>
        /// Gets the current user.
        /// </summary>
        /// <value>The current user.</value>
        public User CurrentUser
        {
            get
            {
                return Manager.CurrentUser;
            }
        }

        /// <summary>
        /// Gets the system user id.
        /// </summary>
        /// <value>The system user id.</value>
        public int SystemUserId
        {
            get
            {
                return Manager.SystemUserId;
            }
        }

        /// <summary>
        /// Gets the authorization application id.
        /// </summary>
        public short AuthorizationApplicationId
        {
            get
            {
                return Manager.AuthorizationApplicationId;
            }
        }

        /// <summary>
        /// Gets the available permissions.
        /// </summary>
        public IList<PermissionInfo> AvailablePermissions
        {
            get
            {
                return Manager.GetAvailablePermissions();
            }
        }

        /// <summary>
        /// Gets the type of the card reader.
        /// </summary>
        public string CardReaderType
        {
            get
            {
                return Manager.CardReaderType;
            }
        }

        /// <summary>
        /// Gets the com port of the card reader.
        /// </summary>
        public string CardReaderPort
        {
            get
            {
                return Manager.CardReaderPort;
            }
        }

        /// <summary>
        /// Gets the serial number of the card reader.
        /// </summary>
        public string CardReaderSerial
        {
            get
            {
                return Manager.CardReaderSerial;
            }
        }

        /// <summary>
        /// Gets the master key for the card reader.
        /// </summary>
        public string CardReaderMasterKey
        {
            get
            {
                return Manager.CardReaderMasterKey;
            }
        }

        /// <summary>
        /// This placeholder is put into both password fields for an existing user. Save compares
        /// against it to tell whether a new password was typed.
        /// </summary>
        string _passwordDefaultString = "A!§$&()&/()!§$&b1";

        /// <summary>
        /// Initializes a new instance of the <see cref="UserEditViewModel"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="user">The user to edit.</param>
        /// <exception cref="System.ArgumentNullException">manager</exception>
        public UserEditViewModel(IAuthorizationService manager, User user)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");

            Manager = manager;

            SetupInitialUser(user);
        }

        /// <summary>
        /// Builds a working copy so that edits reach OriginalUser only on Save. Any exception is
        /// logged and rethrown, so no editor is made without a UserEdit.
        /// </summary>
        private void SetupInitialUser(User user)
        {
            try
            {
                var userEdit = new UserEditEntity();
                userEdit.OriginalUser = user;
                userEdit.User = Manager.CreateUser();
                userEdit.User.DisplayName = user.DisplayName;
                userEdit.User.Role = user.Role;
                userEdit.User.UserName = user.UserName;
                userEdit.User.UserId = user.UserId;
                userEdit.User.LastLogin = user.LastLogin;
                userEdit.User.RecordId = user.RecordId;
                userEdit.User.CardUID = user.CardUID;

                // A new list, so adding or removing permissions on the copy leaves the original's
                // list alone. The permission objects themselves are shared.
                userEdit.User.Permissions = new List<UserPermission>(user.Permissions);

                var permissions = Manager.GetAvailablePermissions();
                // Walk backwards so removals are safe. Permissions the current user cannot access
                // are dropped, so only the rest can be granted.
                for (var i = permissions.Count - 1; i >= 0; i--)
                {
                    if (!Manager.Acquire(permissions[i].Application.ApplicationId, permissions[i].PermissionId, AccessControl.ENABLE_ACCESS))
                        permissions.RemoveAt(i);
                }

                userEdit.Permissions = permissions;

                // A non-blank user name marks an existing user. A new user gets no placeholder
                // password and receives the next free id instead.
                if (!string.IsNullOrWhiteSpace(userEdit.User.UserName))
                {
                    userEdit.Password = _passwordDefaultString;
                    userEdit.PasswordRepeated = _passwordDefaultString;
                }
                else
                {
                    userEdit.User.UserId = Manager.GetNextFreeUserId();
                }

                userEdit.Roles = Manager.GetRoles().ToList();

                // Only roles below the current user's role are kept. This needs a logged-in user
                // with a role; otherwise the exception is logged and rethrown below.
                for (var i = userEdit.Roles.Count - 1; i >= 0; i--)
                {
                    if (!userEdit.Roles[i].IsChildOf(Manager.CurrentUser.Role))
                        userEdit.Roles.RemoveAt(i);
                }

                // The current user's own role is offered only when the edited user already holds
                // it. IsSameRole records that case.
                if (user != null && user.Role != null && user.Role.RoleId == Manager.CurrentUser.Role.RoleId)
                {
                    userEdit.IsSameRole = true;
                    if (!userEdit.Roles.Contains(Manager.CurrentUser.Role))
                        userEdit.Roles.Add(Manager.CurrentUser.Role);
                }

                this.UserEdit = userEdit;
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError("", ex);
                throw;
            }
        }

        #region IUserEditViewModel Members

        /// <summary>
        /// Saves the selected user.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if saving was successful; otherwise, <c>false</c>.
        /// </returns>
        public bool Save()
        {
            //If the Password values are equal to the predefined password string, no new password was entered
            if (this.UserEdit.Password != _passwordDefaultString)
            {
                // Any other text is hashed as the new password, and the hash is taken over the
                // text exactly as typed.
                this.UserEdit.User.PasswordHash = Manager.CalculatePasswordHash(this.UserEdit.Password);
            }

            // The edited values are copied onto the original instance, and that instance is what
            // gets saved. Other lists holding it therefore see the changes.
            this.UserEdit.OriginalUser.UpdateData(this.UserEdit.User);

            return Manager.SaveUser(this.UserEdit.OriginalUser);
        }

        /// <summary>
        /// Validates the user specified in the property UserEdit.
        /// </summary>
        /// <param name="errors">The resulting errors.</param>
        /// <returns><c>true</c> if validation was successful; otherwise, <c>false</c>.</returns>
        public bool Validate(out IList<ValidationError> errors)
        {
            errors = new List<ValidationError>();

            if (string.IsNullOrWhiteSpace((this.UserEdit.User.DisplayName ?? string.Empty).Trim()))
                errors.Add(new ValidationError("DisplayName", LocalizableStrings.authorization_userdisplaynamerequired));

            if (string.IsNullOrWhiteSpace((this.UserEdit.User.UserName ?? string.Empty).Trim()))
                errors.Add(new ValidationError("UserName", LocalizableStrings.authorization_usernamerequired));

            if (string.IsNullOrWhiteSpace((this.UserEdit.Password ?? string.Empty).Trim()))
                errors.Add(new ValidationError("Password", LocalizableStrings.authorization_userpasswordrequired));

            if (string.IsNullOrWhiteSpace((this.UserEdit.PasswordRepeated ?? string.Empty).Trim()))
                errors.Add(new ValidationError("PasswordRepeated", LocalizableStrings.authorization_userpasswordrepeatrequired));

            // Ordinal comparison. A mismatch flags both fields, so both are marked in the view.
            if (!string.Equals(this.UserEdit.Password, this.UserEdit.PasswordRepeated))
            {
                errors.Add(new ValidationError("Password", LocalizableStrings.authorization_userpasswordnomatch));
                errors.Add(new ValidationError("PasswordRepeated", LocalizableStrings.authorization_userpasswordnomatch));
            }

            if (!Manager.IsUsernameFree(this.UserEdit.User.UserName, this.UserEdit.User))
                errors.Add(new ValidationError("UserName", LocalizableStrings.authorization_usernamealreadyused));

            // Card UID uniqueness is checked only when card reader login is allowed.
            if (this.Manager.AllowCardReaderLogin && !Manager.IsCardUIDFree(this.UserEdit.User.CardUID, this.UserEdit.User))
                errors.Add(new ValidationError("CardUID",LocalizableStrings.authorization_usercarduidalreadyused));

            if (!Manager.IsUserIdFree(this.UserEdit.User.UserId, this.UserEdit.User))
                errors.Add(new ValidationError("UserId", LocalizableStrings.authorization_useridalreadyused));

            if (this.UserEdit.User.Role == null)
                errors.Add(new ValidationError("UserRole", LocalizableStrings.authorization_userrolerequired));
            else
            {
                // The password strength rule runs only once a role is set, and only when the
                // service demands secure passwords.
                if (Manager.SecurePasswordRequired)
                {
                    if (!User.IsPasswordSecure(this.UserEdit.Password))
                        errors.Add(new ValidationError("Password", LocalizableStrings.authorization_userpasswordinsecure));
                }
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// Gets the card UID.
        /// </summary>
        public virtual void GetCardUid()
        {
            //Stub
            this.UserEdit.User.CardUID = string.Empty;
        }

        #endregion IUserEditViewModel Members
    }
}
