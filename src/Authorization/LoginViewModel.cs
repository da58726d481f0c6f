using System;
using System.Collections.Generic;

using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Resources;
using System.Threading;
using LORRIVEX.Logging;
using LORRIVEX.Framework.UI.ViewModels.Helpers;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization
{
    /// <summary>
    /// Implements the model of the login view.
    /// </summary>
    /// <threadsafety static="false" instance="false" />
    public class LoginViewModel : ViewModelBase, ILoginViewModel
    {
        #region Fields

        private bool _closeWithoutAsk;
        private string _cardUid;

        private string _userName;
        private string _password;
        private string _loginError;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the authorization service.
        /// </summary>
        protected IAuthorizationService Manager { get; private set; }
        /// <summary>
        /// If the value is true, the host should close the view without asking when the sidebar is closing.
        /// </summary>
        public bool CloseWithoutAsk
        {
            get { return _closeWithoutAsk; }
            set
            {
                if (_closeWithoutAsk != value)
                {
                    _closeWithoutAsk = value;
                    OnPropertyChanged("CloseWithoutAsk");
                }
            }
        }

        /// <summary>
        /// Determines whether automatic logout is allowed.
        /// </summary>
        public bool AllowAutoLogout
        {
            get { return Manager.AllowAutoLogout; }
            set
            {
                if (Manager.AllowAutoLogout != value)
                {
                    Manager.AllowAutoLogout = value;
                    OnPropertyChanged("AllowAutoLogout");
                }
            }
        }

        /// <summary>
        /// Determines whether to use automatic logout.
        /// </summary>
        public bool UseAutoLogout
        {
            get { return Manager.UseAutoLogout; }
            set
            {
                if (Manager.UseAutoLogout != value)
                {
                    Manager.UseAutoLogout = value;
                    OnPropertyChanged("UseAutoLogout");
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of seconds to wait until automatically logging the user out.
        /// </summary>
        public int AutoLogoutTimeout
        {
            get { return Manager.AutoLogoutTimeout; }
            set
            {
                if (Manager.AutoLogoutTimeout != value)
                {
                    Manager.AutoLogoutTimeout = value;
                    OnPropertyChanged("AutoLogoutTimeout");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to allow users to modify the automatic logout.
        /// </summary>
        public bool AllowUsersModifyAutologout
        {
            get { return Manager.AllowUsersModifyAutologout; }
            set
            {
                if (Manager.AllowUsersModifyAutologout != value)
                {
                    Manager.AllowUsersModifyAutologout = value;
                    OnPropertyChanged("AllowUsersModifyAutologout");
                }
            }
        }


        /// <summary>
        /// Gets the list of users that can be used as source for a selection.
        /// </summary>
        public List<string> AvailableUserNames
        {
            get
            {
                return Manager.AvailableUserNames;
            }
        }

        /// <summary>
        /// Gets or sets the user name to acquire a login with.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (value != _userName)
                {
                    _userName = value;
                    OnPropertyChanged("UserName");
                    // Both credential fields affect IsLoginEnabled, so each setter also raises its
                    // change notification.
                    OnPropertyChanged("IsLoginEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the password to acquire a login with.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get { return _password; }
            set
            {
                if (value != _password)
                {
                    _password = value;
                    OnPropertyChanged("Password");
                    OnPropertyChanged("IsLoginEnabled");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether allow temporary access is enabled.
        /// </summary>
        public bool AllowTemporaryAccess
        {
            get { return Manager.AllowTemporaryAccess; }
        }

        /// <summary>
        /// Gets or sets the card UID.
        /// </summary>
        /// <value>The card UID.</value>
        public string CardUid
        {
            get { return _cardUid; }
            protected set
            {
                if (_cardUid != value)
                {
                    _cardUid = value;
                    OnPropertyChanged("CardUid");

                    // Do not login when the value becomes empty
                    if (!string.IsNullOrWhiteSpace(_cardUid))
                    {
                        // Runs synchronously inside the setter, so assigning a card id blocks
                        // until the card login finishes.
                        LoginWithCard(value);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether [authentication successful].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [authentication successful]; otherwise, <c>false</c>.
        /// </value>
        public bool AuthenticationSuccessful { get; set; }

        /// <summary>
        /// Gets a value indicating whether default password check is enabled.
        /// </summary>
        public bool CheckForSystemDefaultPassword
        {
            get { return Manager.CheckForSystemDefaultPassword; }
        }

        /// <summary>
        /// Gets a value indicating whether the login can be performed at the moment.
        /// </summary>
        public bool IsLoginEnabled
        {
            get
            {
                // Login is enabled only when both user name and password have non-whitespace
                // content.
                return !string.IsNullOrWhiteSpace(UserName) && !string.IsNullOrWhiteSpace(Password);
            }
        }

        /// <summary>
        /// Gets or sets a string describing the last error when the login failed.
        /// </summary>
        public string DisplayError
        {
            get { return _loginError; }
            set
            {
                if (value != _loginError)
                {
                    _loginError = value;
                    OnPropertyChanged("DisplayError");
                }
            }
        }

        /// <summary>
        /// Occurs when login was completed.
        /// </summary>
        public event EventHandler LoggedWithCardCompleted;

        private object _syncObject = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginViewModel"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="manager"/> cannot be null</exception>
        public LoginViewModel(IAuthorizationService manager)
        {
            if (manager == null) throw new ArgumentNullException("manager");
            Manager = manager;
        }
        #region Login operations

        /// <summary>
        /// Logs the user in with a card identifier.
        /// </summary>
        /// <param name="cardUid">The card uid.</param>
        protected void LoginWithCard(string cardUid)
        {
            // Card and password logins share this lock, so a card read cannot interleave with a
            // password login in progress.
            lock (_syncObject)
            {
                User user = Manager.LoginWithCard(cardUid);
                if (user != null)
                {
                    // The returned user must carry the exact card id presented; any other user is
                    // treated as a failed login.
                    if (user.CardUID == cardUid)
                    {
                        AuthenticationSuccessful = true;
                        // Copying the handler first means a subscriber removed on another thread
                        // cannot leave a null delegate between the check and the call.
                        var handler = LoggedWithCardCompleted;
                        if (handler != null) handler(this, EventArgs.Empty);
                    }
                    else
                    {
                        AuthenticationSuccessful = false;
                    }
                }
                else
                {
                    AuthenticationSuccessful = false;
                }
            }
        }

        /// <summary>
        /// Initializes the card reader.
        /// </summary>
        public virtual void InitializeCardReader()
        {

        }

        /// <summary>
        /// Terminates the card reader.
        /// </summary>
        public virtual void TerminateCardReader()
        {

        }

        /// <summary>
        /// Logins this instance.
        /// </summary>
        /// <returns></returns>
        public bool Login()
        {
            lock (_syncObject)
            {
                // Compared before the login call so the default-password warning reflects what the
                // user typed.
                bool usingSystemPassword = Password == Manager.SystemUserPassword;
                LoginError error;
                var result = Manager.Login(UserName, Password, out error);
                // Success needs a non-null result whose user name matches exactly what was
                // entered; a different user coming back counts as failure.
                var success = result != null && result.UserName == UserName;

                if (!success)
                {

                    // Every failed attempt is delayed by one second while the lock is held, which
                    // also delays any card login waiting on it.
                    Thread.Sleep(1000);
                    // Error codes without a case here leave DisplayError unchanged, so an earlier
                    // message may stay visible.
                    switch (error)
                    {
                        case LoginError.UserNotFound:
                            DisplayError = LocalizableStrings.authorization_errorusernotfound;
                            break;
                        case LoginError.PasswordIncorrect:
                            DisplayError = LocalizableStrings.authorization_errorpasswordincorrect;
                            break;
                        case LoginError.UserOrPasswordIncorrect:
                            DisplayError = LocalizableStrings.authorization_erroruserorpasswordinvalid;
                            break;
                        case LoginError.ExternFailed:
                            DisplayError = LocalizableStrings.authorization_errorexternfailed;
                            break;
                        case LoginError.ExternNoGroup:
                            DisplayError = LocalizableStrings.authorization_errorexternnogroup;
                            break;
                        case LoginError.NotSupportedServerSide:
                            DisplayError = LocalizableStrings.authorization_errornotsupportedserverside;
                            break;
                    }
                }

                AuthenticationSuccessful = success;

                // The warning appears only for the user named "SYSTEM", after a successful login,
                // when the typed password equals the system password.
                if(AuthenticationSuccessful && usingSystemPassword && UserName == "SYSTEM")
                {
                    MessageServiceHelper.RegisterMessage(Helpers.MessageType.Warning, LocalizableStrings.authorization_changedefaultpassword);
                }

                return success;
            }
        }

        #endregion

        /// <summary>
        /// Gets the lost password view model.
        /// </summary>
        /// <param name="defaultUserName">Default name of the user.</param>
        /// <returns></returns>
        public ILostPasswordViewModel GetLostPasswordViewModel(string defaultUserName)
        {
            return new LostPasswordViewModel(Manager, defaultUserName);
        }
    }
}
