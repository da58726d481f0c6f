using System;
using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Resources;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization
{
    /// <summary>
    /// Implements the model of the lost password view.
    /// </summary>
    /// <threadsafety static="false" instance="false" />
    public class LostPasswordViewModel : ViewModelBase, ILostPasswordViewModel
    {
        private string _response;
        private bool _allowLogin;
        private string _selectedUserName;
        private string _error;
        private bool _showError;
        /// <summary>
        /// Gets the  authorization manager.
        /// </summary>
        protected IAuthorizationService Manager { get; private set; }

        /// <summary>
        /// Gets the challenge.
        /// </summary>
        /// <value>The challenge.</value>
        public string Challenge { get; protected set; }

        /// <summary>
        /// Gets or sets the response.
        /// </summary>
        /// <value>The response.</value>
        public string Response
        {
            get { return _response; }
            set
            {
                if (_response != value)
                {
                    _response = value;
                    OnPropertyChanged("Response");
                    // The same rule is applied in both setters so AllowLogin always reflects the
                    // current user and response.
                    AllowLogin = !string.IsNullOrWhiteSpace(_response) && !string.IsNullOrWhiteSpace(_selectedUserName);
                }
            }
        }

        /// <summary>
        /// Gets the available user names.
        /// </summary>
        /// <value>The available user names.</value>
        public List<string> AvailableUserNames
        {
            get
            {
                return Manager.AvailableUserNames;
            }
        }

        /// <summary>
        /// Gets the temporary access application reference.
        /// </summary>
        public string TemporaryAccessApplicationReference
        {
            get { return Manager.TemporaryAccessApplicationReference; }
        }

        /// <summary>
        /// Gets or sets the selected name of the user.
        /// </summary>
        /// <value>The name of the selected user.</value>
        public string SelectedUserName
        {
            get { return _selectedUserName; }
            set
            {
                if (_selectedUserName != value)
                {
                    _selectedUserName = value;
                    OnPropertyChanged("SelectedUserName");
                    AllowLogin = !string.IsNullOrWhiteSpace(_response) && !string.IsNullOrWhiteSpace(_selectedUserName);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the login can be attempted.
        /// </summary>
        /// <value><c>true</c> if [allow login]; otherwise, <c>false</c>.</value>
        public bool AllowLogin
        {
            get { return _allowLogin; }
            private set
            {
                if (_allowLogin != value)
                {
                    _allowLogin = value;
                    OnPropertyChanged("AllowLogin");
                }
            }
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        public string Error
        {
            get { return _error; }
            private set
            {
                if (_error != value)
                {
                    _error = value;
                    OnPropertyChanged("Error");
                    ShowError = !string.IsNullOrWhiteSpace(_error);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show error].
        /// </summary>
        /// <value><c>true</c> if [show error]; otherwise, <c>false</c>.</value>
        public bool ShowError
        {
            get { return _showError; }
            private set
            {
                if (_showError != value)
                {
                    _showError = value;
                    OnPropertyChanged("ShowError");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LostPasswordViewModel"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="defaultUserName">Default name of the user.</param>
        public LostPasswordViewModel(IAuthorizationService manager, string defaultUserName)
        {
            if (manager == null) throw new ArgumentNullException("manager");
            Manager = manager;
            // A new challenge is requested each time this view model is built, so each
            // lost-password dialog shows a fresh one.
            Challenge = manager.GetTemporaryChallange().ToString();
            // The default user is preselected only if it is in the available list; otherwise the
            // selection stays empty and login stays disabled.
            if (AvailableUserNames.Contains(defaultUserName))
            {
                SelectedUserName = defaultUserName;
            }
        }

        /// <summary>
        /// Attempts to login based on the provided information.
        /// </summary>
        /// <returns></returns>
        public bool Login()
        {
            User result = null;
            // When login is not allowed, nothing is sent and the method returns false without
            // changing Error.
            if (AllowLogin)
            {
                // This guards against a null name reaching the service; with AllowLogin true the
                // name is already non-blank.
                if (SelectedUserName == null) SelectedUserName = string.Empty;
                LoginError error;
                result = Manager.LoginTemporary(SelectedUserName, Response, out error);
                // Unmatched error codes leave Error as it was, so a message from an earlier
                // attempt can remain shown.
                switch (error)
                {
                    case LoginError.UserNotFound:
                        Error = LocalizableStrings.authorization_errorusernotfound;
                        break;
                    case LoginError.PasswordIncorrect:
                        Error = LocalizableStrings.authorization_errorpasswordincorrect;
                        break;
                    case LoginError.UserOrPasswordIncorrect:
                        Error = LocalizableStrings.authorization_erroruserorpasswordinvalid;
                        break;
                    case LoginError.ExternFailed:
                        Error = LocalizableStrings.authorization_errorexternfailed;
                        break;
                    case LoginError.ExternNoGroup:
                        Error = LocalizableStrings.authorization_errorexternnogroup;
                        break;
                    case LoginError.NotSupportedServerSide:
                        Error = LocalizableStrings.authorization_errornotsupportedserverside;
                        break;
                }
            }

            // Only a non-null user counts as success; unlike the password login, the returned user
            // name is not checked.
            return result != null;
        }

    }

}
