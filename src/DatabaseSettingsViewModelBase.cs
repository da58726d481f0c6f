using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.Validation;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// Base class for database settings view models
    /// </summary>
    public abstract class DatabaseSettingsViewModelBase : ViewModelBase, IDatabaseSettingsViewModel
    {
        private bool _allowChanges = true;
        private string _databaseName;
        private string _databaseLocation;
        private bool _useCredentials;
        private string _username;
        private string _password;
        private string _confirmPassword;

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public abstract void Save();
        /// <summary>
        /// Cancels this instance.
        /// </summary>
        public abstract void Cancel();

        /// <summary>
        /// Gets or sets the name of the database.
        /// </summary>
        /// <value>
        /// The name of the database.
        /// </value>
        [Required(ErrorMessageResourceType = typeof(LORRIVEX.Framework.Resources.LocalizableStrings), ErrorMessageResourceName = "settings_database_error_databasenamerequired")]
        [ValidatableProperty()]
        public virtual string DatabaseName
        {
            get
            {
                return _databaseName;
            }
            set
            {
                if (_databaseName != value)
                {
                    _databaseName = value;
                    OnPropertyChanged("DatabaseName");
                }
            }
        }
        /// <summary>
        /// Gets or sets the database location.
        /// </summary>
        /// <value>
        /// The database location.
        /// </value>
        [Required(ErrorMessageResourceType = typeof(LORRIVEX.Framework.Resources.LocalizableStrings), ErrorMessageResourceName = "settings_database_error_databaselocationrequired")]
        [ValidatableProperty()]
        public virtual string DatabaseLocation
        {
            get
            {
                return _databaseLocation;
            }
            set
            {
                if (_databaseLocation != value)
                {
                    _databaseLocation = value;
                    OnPropertyChanged("DatabaseLocation");
                }
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [use credentials].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use credentials]; otherwise, <c>false</c>.
        /// </value>
        [ValidatableProperty()]
        public virtual bool UseCredentials
        {
            get
            {
                return _useCredentials;
            }
            set
            {
                if (_useCredentials != value)
                {
                    // Turning credentials on or off changes whether the three credential fields
                    // are valid, so they are revalidated here without their values changing.
                    _useCredentials = value;
                    OnPropertyChanged("UseCredentials");
                    this.OnPropertyChanged(false, "Username");
                    this.OnPropertyChanged(false, "Password");
                    this.OnPropertyChanged(false, "ConfirmPassword");
                }
            }
        }
        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        [ValidatableProperty()]
        public virtual string Username
        {
            get
            {
                return _username;
            }
            set
            {
                if (_username != value)
                {
                    _username = value;
                    OnPropertyChanged("Username");
                }
            }
        }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [ValidatableProperty()]
        public virtual string Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (_password != value)
                {
                    // Password and ConfirmPassword each validate against the other, so changing
                    // either one refreshes both.
                    _password = value;
                    OnPropertyChanged("Password");
                    OnPropertyChanged("ConfirmPassword");
                }
            }
        }
        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        /// <value>
        /// The confirm password.
        /// </value>
        [ValidatableProperty()]
        public virtual string ConfirmPassword
        {
            get
            {
                return _confirmPassword;
            }
            set
            {
                if (_confirmPassword != value)
                {
                    _confirmPassword = value;
                    OnPropertyChanged("ConfirmPassword");
                    OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow changes].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow changes]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool AllowChanges
        {
            get
            {
                return _allowChanges;
            }
            set
            {
                if (_allowChanges != value)
                {
                    _allowChanges = value;
                    OnPropertyChanged("AllowChanges");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSettingsViewModelBase"/> class.
        /// </summary>
        public DatabaseSettingsViewModelBase()
            : base()
        {
        }

        /// <summary>
        /// Saves the async.
        /// </summary>
        /// <returns></returns>
        public virtual async Task SaveAsync()
        {
            // Save runs on a thread-pool thread. Exceptions it throws come back through the
            // awaited task.
            await Task.Run(() =>
            {
                this.Save();
            });
        }

        /// <summary>
        /// Called when [custom property validation].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        protected override string OnCustomPropertyValidation(string propertyName)
        {
            string result = string.Empty;

            switch (propertyName)
            {
                case "Password":
                    result = ValidatePassword();
                    break;
                case "ConfirmPassword":
                    result = ValidateConfirmPassword();
                    break;
                case "Username":
                    result = ValidateUsername();
                    break;
                default:
                    result = base.OnCustomPropertyValidation(propertyName);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Validates the username.
        /// </summary>
        /// <returns></returns>
        protected virtual string ValidateUsername()
        {
            string result = string.Empty;

            // With credentials off, a blank username is accepted.
            if (this.UseCredentials)
            {
                if (string.IsNullOrEmpty(Username))
                {
                    result = LocalizableStrings.settings_database_error_usernamerequired;
                }
            }
            return result;
        }

        /// <summary>
        /// Validates the confirm password.
        /// </summary>
        /// <returns></returns>
        protected virtual string ValidateConfirmPassword()
        {
            string result = string.Empty;

            // A blank confirmation reports "required" before any mismatch check. For example,
            // Password "a" with ConfirmPassword "" gives the required message on this field.
            if (this.UseCredentials)
            {
                if (string.IsNullOrEmpty(ConfirmPassword))
                {
                    result = LocalizableStrings.settings_database_error_passwordrequired;
                }
                else if (Password != ConfirmPassword)
                {
                    result = LocalizableStrings.settings_database_error_passwordmismatch;
                }
            }
            return result;
        }

        /// <summary>
        /// Validates the password.
        /// </summary>
        /// <returns></returns>
        protected virtual string ValidatePassword()
        {
            string result = string.Empty;

            // Comparison is ordinal and case-sensitive. "Secret" and "secret" count as a mismatch
            // on both fields.
            if (this.UseCredentials)
            {
                if (string.IsNullOrEmpty(Password))
                {
                    result = LocalizableStrings.settings_database_error_passwordrequired;
                }
                else if (Password != ConfirmPassword)
                {
                    result = LocalizableStrings.settings_database_error_passwordmismatch;
                }
            }
            return result;
        }


    }
}
