using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using FWS = LORRIVEX.Framework.Serialization;
using LORRIVEX.Framework.Resources;
using System.Security.Principal;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// Base class for MainView model
    /// </summary>
    public class MainViewModelBase : ViewModelBase, IMainViewModel
    {
        private List<string> _defaultSkins;

        #region Fields
        private bool _closeConfirmation;
        private bool _useDiagnosticsView = false;
        private bool _alwaysShowUserManagement = false;
        private bool _alwaysShowRoleManagement = false;
        private bool _allowShowUpdate;
        private bool _allowShowFeedback;
        private bool _licensingVisible;
        private bool _authorizationSystemEnabled;
        private bool _authorizationSystemVisible;
        private bool _helpAvailable;
        private bool _skinSystemEnabled;
        private bool _interfacesEnabled;
        private bool _useCustomOptionsDialog;

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether [close confirmation].
        /// </summary>
        /// <value>
        /// <c>true</c> if [close confirmation]; otherwise, <c>false</c>.
        /// </value>
        public bool CloseConfirmation
        {
            get
            {
                return _closeConfirmation;
            }
            set
            {
                if (value != _closeConfirmation)
                {
                    _closeConfirmation = value;
                    OnPropertyChanged("CloseConfirmation");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use diagnostics view].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use diagnostics view]; otherwise, <c>false</c>.
        /// </value>
        public bool UseDiagnosticsView
        {
            get
            {
                return _useDiagnosticsView;
            }
            set
            {
                if (value != _useDiagnosticsView)
                {
                    _useDiagnosticsView = value;
                    OnPropertyChanged("UseDiagnosticsView");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [always show user management].
        /// </summary>
        /// <value>
        /// <c>true</c> if [always show user management]; otherwise, <c>false</c>.
        /// </value>
        public bool AlwaysShowUserManagement
        {
            get
            {
                return _alwaysShowUserManagement;
            }
            set
            {
                if (value != _alwaysShowUserManagement)
                {
                    _alwaysShowUserManagement = value;
                    OnPropertyChanged("AlwaysShowUserManagement");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [always show role management].
        /// </summary>
        /// <value>
        /// <c>true</c> if [always show role management]; otherwise, <c>false</c>.
        /// </value>
        public bool AlwaysShowRoleManagement
        {
            get
            {
                return _alwaysShowRoleManagement;
            }
            set
            {
                if (value != _alwaysShowRoleManagement)
                {
                    _alwaysShowRoleManagement = value;
                    OnPropertyChanged("AlwaysShowRoleManagement");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow show update].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow show update]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowShowUpdate
        {
            get
            {
                return _allowShowUpdate;
            }
            set
            {
                if (value != _allowShowUpdate)
                {
                    _allowShowUpdate = value;
                    OnPropertyChanged("AllowShowUpdate");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow show feedback].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow show feedback]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowShowFeedback
        {
            get
            {
                return _allowShowFeedback;
            }
            set
            {
                if (value != _allowShowFeedback)
                {
                    _allowShowFeedback = value;
                    OnPropertyChanged("AllowShowFeedback");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [licensing visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [licensing visible]; otherwise, <c>false</c>.
        /// </value>
        public bool LicensingVisible
        {
            get
            {
                return _licensingVisible;
            }
            set
            {
                if (value != _licensingVisible)
                {
                    _licensingVisible = value;
                    OnPropertyChanged("LicensingVisible");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [authorization system enabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [authorization system enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool AuthorizationSystemEnabled
        {
            get
            {
                return _authorizationSystemEnabled;
            }
            set
            {
                if (value != _authorizationSystemEnabled)
                {
                    _authorizationSystemEnabled = value;
                    OnPropertyChanged("AuthorizationSystemEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [authorization system visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [authorization system visible]; otherwise, <c>false</c>.
        /// </value>
        public bool AuthorizationSystemVisible
        {
            get
            {
                return _authorizationSystemVisible;
            }
            set
            {
                if (value != _authorizationSystemVisible)
                {
                    _authorizationSystemVisible = value;
                    OnPropertyChanged("AuthorizationSystemVisible");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use custom options dialog].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use custom options dialog]; otherwise, <c>false</c>.
        /// </value>
        public bool UseCustomOptionsDialog
        {
            get
            {
                return _useCustomOptionsDialog;
            }
            set
            {
                if (value != _useCustomOptionsDialog)
                {
                    _useCustomOptionsDialog = value;
                    OnPropertyChanged("UseCustomOptionsDialog");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [interfaces enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [interfaces enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool InterfacesEnabled
        {
            get
            {
                return _interfacesEnabled;
            }
            set
            {
                if (value != _interfacesEnabled)
                {
                    _interfacesEnabled = value;
                    OnPropertyChanged("InterfacesEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [skin system enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [skin system enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool SkinSystemEnabled
        {
            get
            {
                return _skinSystemEnabled;
            }
            set
            {
                if (value != _skinSystemEnabled)
                {
                    _skinSystemEnabled = value;
                    OnPropertyChanged("SkinSystemEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the default skins.
        /// </summary>
        /// <value>
        /// The default skins.
        /// </value>
        public List<string> DefaultSkins
        {
            get
            {
                return _defaultSkins;
            }
            set
            {
                // Compares by reference, so changing items inside the same list raises no
                // notification.
                if (value != _defaultSkins)
                {
                    _defaultSkins = value;
                    OnPropertyChanged("DefaultSkins");
                }
            }
        }

        /// <summary>
        /// Starts as true, so only the default skins are offered until this is turned off.
        /// </summary>
        private bool _showOnlyDefaultSkins = true;

        /// <summary>
        /// Gets or sets a value indicating whether [show only default skins].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show only default skins]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowOnlyDefaultSkins
        {
            get
            {
                return _showOnlyDefaultSkins;
            }
            set
            {
                if (value != _showOnlyDefaultSkins)
                {
                    _showOnlyDefaultSkins = value;
                    OnPropertyChanged("ShowOnlyDefaultSkins");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether help is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if help is available; otherwise, <c>false</c>.
        /// </value>
        public bool HelpAvailable
        {
            get
            {
                return _helpAvailable;
            }
            set
            {
                if (value != _helpAvailable)
                {
                    _helpAvailable = value;
                    OnPropertyChanged("HelpAvailable");
                }
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MainViewModelBase"/> class.
        /// </summary>
        public MainViewModelBase() : base()
        {
        }

    }

}
