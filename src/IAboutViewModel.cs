using System;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// Interface for the about viewmodel
    /// </summary>
    public interface IAboutViewModel : IViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether [version expiration visible].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [version expiration visible]; otherwise, <c>false</c>.
        /// </value>
        bool VersionExpirationVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IAboutViewModel"/> is expired.
        /// </summary>
        bool Expired { get; set; }

        /// <summary>
        /// Gets or sets the current text in the about window.
        /// </summary>
        /// <value>The current text.</value>
        string CurrentText { get; set; }

        /// <summary>
        /// Gets the application context.
        /// </summary>
        ApplicationContext.IApplicationContext ApplicationContext { get; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        string Version { get; }
        /// <summary>
        /// Gets the release date.
        /// </summary>
        DateTime ReleaseDate { get; }
        /// <summary>
        /// Gets or sets the copyright.
        /// </summary>
        string Copyright { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IAboutViewModel"/> instance is showing started as splashscreen
        /// </summary>
        bool IsSplashMode { get; set; }

        /// <summary>
        /// Gets or sets the licence text.
        /// </summary>
        /// <value>The licence text.</value>
        string LicenceText { get; set; }

        /// <summary>
        /// Gets or sets the current action text.
        /// </summary>
        /// <value>The current action text.</value>
        string CurrentActionText { get; set; }

        /// <summary>
        /// Gets or sets the current licence text.
        /// </summary>
        /// <value>The current licence text.</value>
        string CurrentLicenceText { get; set; }
    }
}
