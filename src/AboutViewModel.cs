using System;
using System.Reflection;
using System.Threading.Tasks;
using LORRIVEX.Framework.ApplicationContext;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Logging;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// The view model for the about screen.
    /// </summary>
    public class AboutViewModel : ViewModelBase, IAboutViewModel
    {
        /// <summary>
        /// Backing fields for the about/splash screen. The splash flag, licence text and context
        /// are set directly in the constructor so that no change notifications fire before setup.
        /// </summary>
        private string _currentText;
        private string _currentActionText;
        private string _currentLicenceText;
        private string _copyright;
        private bool _isSplash = false;
        private string _licenceText;
        private bool _versionExpirationVisible = false;
        private bool _expired = false;

        /// <summary>
        /// VersionExpirationVisible property
        /// </summary>
        public bool VersionExpirationVisible
        {
            get { return _versionExpirationVisible; }
            set
            {
                this._versionExpirationVisible = value;
                this.OnPropertyChanged("VersionExpirationVisible");
            }
        }

        /// <summary>
        /// Expired property
        /// </summary>
        public bool Expired
        {
            get { return _expired; }
            set
            {
                this._expired = value;
                this.OnPropertyChanged("Expired");
            }
        }


        /// <summary>
        /// Gets or sets the current text.
        /// </summary>
        /// <value>
        /// The current text.
        /// </value>
        public string CurrentText
        {
            get
            {
                return _currentText;
            }
            set
            {
                // The value is assigned at once, so the getter returns it right after the set; only
                // the notification runs later on a thread-pool task.
                if (_currentText != value)
                {
                    _currentText = value;
                    Task.Factory.StartNew(() =>
                    {
                        OnPropertyChanged("CurrentText");
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the current action text.
        /// </summary>
        /// <value>
        /// The current action text.
        /// </value>
        public string CurrentActionText
        {
            get
            {
                return _currentActionText;
            }
            set
            {
                if (_currentActionText != value)
                {
                    _currentActionText = value;
                    OnPropertyChanged("CurrentActionText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the current licence text.
        /// </summary>
        /// <value>
        /// The current licence text.
        /// </value>
        public string CurrentLicenceText
        {
            get
            {
                return _currentLicenceText;
            }
            set
            {
                if (_currentLicenceText != value)
                {
                    _currentLicenceText = value;
                    OnPropertyChanged("CurrentLicenceText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the copyright.
        /// </summary>
        /// <value>
        /// The copyright.
        /// </value>
        public string Copyright
        {
            get
            {
                return _copyright;
            }
            set
            {
                if (_copyright != value)
                {
                    _copyright = value;
                    OnPropertyChanged("Copyright");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in splash mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in splash mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsSplashMode
        {
            get
            {
                return _isSplash;
            }
            set
            {
                if (_isSplash != value)
                {
                    _isSplash = value;
                    OnPropertyChanged("IsSplashMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the licence text.
        /// </summary>
        /// <value>
        /// The licence text.
        /// </value>
        public string LicenceText
        {
            get
            {
                return _licenceText;
            }
            set
            {
                if (_licenceText != value)
                {
                    _licenceText = value;
                    OnPropertyChanged("LicenceText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the application context.
        /// </summary>
        /// <value>
        /// The application context.
        /// </value>
        public IApplicationContext ApplicationContext
        {
            get
            {
                return _applicationContext;
            }
            private set
            {
                _applicationContext = value;
                OnPropertyChanged("ApplicationContext");
            }
        }

        private IApplicationContext _applicationContext;
        private string _version;
        private DateTime _releaseDate;

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version
        {
            get { return _version; }
            protected set
            {
                _version = value;
                OnPropertyChanged("Version");
            }
        }

        /// <summary>
        /// Gets the release date.
        /// </summary>
        /// <value>
        /// The release date.
        /// </value>
        public DateTime ReleaseDate
        {
            get { return _releaseDate; }
            protected set
            {
                _releaseDate = value;
                OnPropertyChanged("ReleaseDate");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutViewModel"/> class.
        /// </summary>
        /// <param name="applicationContext">The application context.</param>
        /// <param name="splashMode">if set to <c>true</c> [splash mode].</param>
        /// <param name="licenceText">The licence text.</param>
        /// <exception cref="System.ArgumentNullException">applicationContext</exception>
        public AboutViewModel(IApplicationContext applicationContext, bool splashMode, string licenceText = "")
            : base()
        {
            // The context is required because SetupExpiration reads it before any other member is
            // touched.
            if (applicationContext == null)
            {
                throw new ArgumentNullException("applicationContext");
            }

            this._isSplash = splashMode;
            this._licenceText = licenceText;
            this._applicationContext = applicationContext;
            // Runs from the constructor, so a derived class's override runs before that class's
            // own constructor body.
            SetupValues();
        }

        /// <summary>
        /// Setups the values.
        /// </summary>
        protected virtual void SetupValues()
        {
            // Expiry is evaluated first, so Expired and VersionExpirationVisible are set even if
            // reading the version fails later.
            this.SetupExpiration();

            // In splash mode an empty licence text stays empty. Only the full about screen falls
            // back to the resource text.
            if (!IsSplashMode && string.IsNullOrWhiteSpace(LicenceText))
            {
                LicenceText = Properties.Resources.LicenseText;
            }

            // Any failure while reading the version or date is swallowed, and the properties keep
            // whatever was set before the failure.
            try
            {
                Version = this.ApplicationContext.CurrentVersion;
                ReleaseDate = this.ApplicationContext.ReleaseDate;

                if (string.IsNullOrWhiteSpace(Version))
                {
                    var version = Assembly.GetEntryAssembly().GetName().Version;
                    Version = version.Major + "." + version.Minor + "." + version.Build;
                }

                // MinValue and MaxValue both count as "no release date". In that case the entry
                // assembly file's creation time is used instead.
                if (ReleaseDate == DateTime.MinValue || ReleaseDate == DateTime.MaxValue)
                {
                    var assemblyFileInfo = new System.IO.FileInfo(Assembly.GetEntryAssembly().Location);
                    ReleaseDate = assemblyFileInfo.CreationTime;
                }
            }
            catch
            {
            }

            // The year comes from the current clock, not from the release date.
            if (string.IsNullOrWhiteSpace(Copyright))
            {
                Copyright = "Copyright PELNOREX Electronic GmbH " + DateTime.Now.Year;
            }
        }
        /// <summary>
        /// Setups the expiration.
        /// </summary>
        protected virtual void SetupExpiration()
        {
            // Reset first so a repeated call never leaves an earlier expired state behind.
            Expired = false;

            if (_applicationContext.VersionExpiration != DateTime.MaxValue &&
                _applicationContext.VersionExpiration != default(DateTime) &&
                _applicationContext.CurrentMilestone != Milestones.Release)
            {
                VersionExpirationVisible = true;
                if (_applicationContext.VersionExpiration < DateTime.Now)
                {
                    Expired = true;
                }
            }
            else
            {
                VersionExpirationVisible = false;
            }
        }
    }
}
