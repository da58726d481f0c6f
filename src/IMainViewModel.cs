using System.Collections.Generic;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// Viewmodel of the main form
    /// </summary>
    public interface IMainViewModel : IViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether [licensing visible].
        /// </summary>
        /// <value><c>true</c> if [licensing visible]; otherwise, <c>false</c>.</value>
        bool LicensingVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [close confirmation].
        /// </summary>
        /// <value><c>true</c> if [close confirmation]; otherwise, <c>false</c>.</value>
        bool CloseConfirmation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use diagnostics view].
        /// </summary>
        /// <value><c>true</c> if [use diagnostics view]; otherwise, <c>false</c>.</value>
        bool UseDiagnosticsView { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to [always show user management].
        /// </summary>
        /// <value><c>true</c> if [always show user management]; otherwise, <c>false</c>.</value>
        bool AlwaysShowUserManagement { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to [always show role management].
        /// </summary>
        /// <value><c>true</c> if [always show roles management]; otherwise, <c>false</c>.</value>
        bool AlwaysShowRoleManagement{ get; set; }

        /// <summary>
        /// Gets/sets a value indicating wheter to show update
        /// </summary>
        bool AllowShowUpdate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow displaying feedback options in help menu
        /// </summary>
        bool AllowShowFeedback { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use authorization system.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use authorization system]; otherwise, <c>false</c>.
        /// </value>
        bool AuthorizationSystemEnabled { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [use authorization system].
        /// </summary>
        /// <value><c>true</c> if [use authorization system] - user management is visible; otherwise, <c>false</c>.</value>
        bool AuthorizationSystemVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use custom options dialog.
        /// </summary>
        /// <value><c>true</c> if [use custom options dialog]; otherwise, <c>false</c>.</value>
        bool UseCustomOptionsDialog { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [interfaces enabled].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [interfaces enabled]; otherwise, <c>false</c>.
        /// </value>
        bool InterfacesEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use skin system].
        /// </summary>
        bool SkinSystemEnabled { get; set; }

        /// <summary>
        /// Gets or sets the default skins.
        /// </summary>
        /// <value>
        /// The default skins.
        /// </value>
        List<string> DefaultSkins { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show only default skins].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show only default skins]; otherwise, <c>false</c>.
        /// </value>
        bool ShowOnlyDefaultSkins { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether help is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if [help available]; otherwise, <c>false</c>.
        /// </value>
        bool HelpAvailable { get; set; }

    }
}
