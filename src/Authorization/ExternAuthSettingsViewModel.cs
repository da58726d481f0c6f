using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using LORRIVEX.Framework.Authorization;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.Authorization.UI.ViewModels.Helper;
using LORRIVEX.Framework.Entities;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces;
using LORRIVEX.Logging;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization
{
    /// <summary>
    /// Implements the model of the extern authentication editor UI.
    /// </summary>
    /// <threadsafety static="false" instance="false" />
    public class ExternAuthSettingsViewModel : ViewModelBase, IExternAuthSettingsViewModel
    {
        private ExternalGroupItem _selectedGroup;
        private bool _connectionSuccessful;
        private bool _connectionUnsuccessful;

        #region  core properties

        /// <summary>
        /// Gets the authorization manager.
        /// </summary>
        protected IAuthorizationService Manager { get; private set; }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        public ExternAuthSettings Configuration
        {
            get { return Manager.ExternalAuthSettings; }
        }

        /// <summary>
        /// Gets the found groups to select from.
        /// </summary>
        public ObservableCollection<ExternalGroupItem> FoundGroups { get; private set; }

        /// <summary>
        /// Gets the found users.
        /// </summary>
        public ObservableCollection<string> FoundUsers { get; private set; }

        /// <summary>
        /// Gets or sets the selected group.
        /// </summary>
        /// <value>The selected group.</value>
        public ExternalGroupItem SelectedGroup
        {
            get { return _selectedGroup; }
            set
            {
                if (_selectedGroup != value)
                {
                    _selectedGroup = value;
                    OnPropertyChanged("SelectedGroup");
                    // Changing the selection reloads the members right away, and setting it to
                    // null clears the member list.
                    FetchUsers();
                }
            }
        }

        /// <summary>
        /// Determines whether the acquired credentials work with the active directory etc.
        /// </summary>
        public bool ConnectionSuccessful
        {
            get { return _connectionSuccessful; }
            private set
            {
                if (_connectionSuccessful != value)
                {
                    _connectionSuccessful = value;
                    OnPropertyChanged("ConnectionSuccessful");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [connection unsuccessful].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [connection unsuccessful]; otherwise, <c>false</c>.
        /// </value>
        public bool ConnectionUnsuccessful
        {
            get { return _connectionUnsuccessful; }
            set
            {
                if (_connectionUnsuccessful != value)
                {
                    _connectionUnsuccessful = value;
                    OnPropertyChanged("ConnectionUnsuccessful");
                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternAuthSettingsViewModel" /> class.
        /// </summary>
        /// <param name="manager">The authorization manager.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="manager"/> cannot be null</exception>
        public ExternAuthSettingsViewModel(IAuthorizationService manager)
        {
            if (manager == null) throw new ArgumentNullException("manager");
            FoundGroups = new ObservableCollection<ExternalGroupItem>();
            FoundUsers = new ObservableCollection<string>();
            Manager = manager;

            // The handler is never detached, so the settings object keeps this view model alive
            // for as long as the settings live.
            Manager.ExternalAuthSettings.ConfigurationChanged += ExternAuthSettings_ConfigurationChanged;
        }

        /// <summary>
        /// Tests the connection.
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            // A connection counts as working when the group listing completes without an
            // exception, even if it returns no groups.
            bool ok = FetchGroups();


            // Both flags are set from one result so exactly one of them is true after a test; only
            // a configuration change clears both.
            ConnectionSuccessful = ok;
            ConnectionUnsuccessful = !ok;

            return ok;
        }
        
        /// <summary>
        /// Saves this instance.
        /// </summary>
        public bool Save()
        {
            return Manager.SaveExternalAuthSettings();
        }

        #region IValidate

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="errors">The list of errors that have been collected.</param>
        /// <returns>
        /// A value indicating whether this instance is valid.
        /// </returns>
        public bool Validate(out IList<ValidationError> errors)
        {
            errors = new List<ValidationError>();

            // The domain is required only for the directory type; other authentication types pass
            // validation with an empty domain.
            if (Configuration.SelectedAuthenticationType == ExternAuthSettings.AuthenticationType.ActiveDirectory 
                && string.IsNullOrWhiteSpace(Configuration.Domain))
            {
                errors.Add(new ValidationError("Domain", LocalizableStrings.authorization_externaldomainrequired));
            }

            return errors.Count == 0;
        }
        #endregion

        private bool FetchGroups()
        {
            bool ok = false;
            try
            {
                // The list is emptied before the context is created, so a failed connection leaves
                // no groups from an earlier test on screen.
                FoundGroups.Clear();

                using (var context = ExternAuthHelper.CreateContext(Configuration))
                {
                    foreach (var info in ExternAuthHelper.GetAllGroupItems(context))
                    {
                        FoundGroups.Add(info);
                    }
                    // Set only after every group has been enumerated; an exception partway leaves
                    // a partial list and a false result.
                    ok = true;
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError("", ex);
                ok = false;
            }

            return ok;
        }

        private void FetchUsers()
        {
            try
            {
                FoundUsers.Clear();

                if (SelectedGroup != null)
                {
                    using (var context = ExternAuthHelper.CreateContext(Configuration))
                    {
                        // A null context means no directory is reachable; the member list then
                        // stays empty and no error is logged.
                        if (context != null)
                        {
                            var searcher = new PrincipalSearcher(new GroupPrincipal(context, SelectedGroup.Name));
                            var found = searcher.FindOne();
                            if (found is GroupPrincipal)
                            {
                                // GetMembers(true) walks nested groups, so members of subgroups
                                // are listed alongside direct members.
                                foreach (Principal principal in ((GroupPrincipal)found).GetMembers(true))
                                {
                                    FoundUsers.Add(principal.Name);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError("", ex);
            }
        }

        private void ExternAuthSettings_ConfigurationChanged(object sender, EventArgs e)
        {
            // Any settings change invalidates the last test result, so both status indicators are
            // reset to the untested state.
            ConnectionSuccessful = false;
            ConnectionUnsuccessful = false;
        }
    }
}
