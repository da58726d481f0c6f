using System.Collections.Generic;
using System.Collections.ObjectModel;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.UI.ViewModels.Helper;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces
{
    /// <summary>
    /// ViewModelInterface for the Extern authentication configuration view
    /// </summary>
    public interface IExternAuthSettingsViewModel : IViewModel
    {
        /// <summary>
        /// Gets or sets the acual configuration to edit
        /// </summary>
        /// <value>an instance of a externauthsettings entity</value>
        ExternAuthSettings Configuration { get; }

        /// <summary>
        /// Gets or sets the found groups.
        /// </summary>
        /// <value>The found groups.</value>
        ObservableCollection<ExternalGroupItem> FoundGroups { get; }

        /// <summary>
        /// Gets or sets the found users.
        /// </summary>
        /// <value>The found users.</value>
        ObservableCollection<string> FoundUsers { get; }

        /// <summary>
        /// Gets or sets the selected group.
        /// </summary>
        /// <value>The selected group.</value>
        ExternalGroupItem SelectedGroup { get; set; }

        /// <summary>
        /// Gets a value indicating whether [connection successful].
        /// </summary>
        /// <value>
        /// <c>true</c> if [connection successful]; otherwise, <c>false</c>.
        /// </value>
        bool ConnectionSuccessful { get; }

        /// <summary>
        /// Tests the connection.
        /// </summary>
        /// <returns><c>true</c> if the connection could be succesfully opened; otherwise, <c>false</c>.</returns>
        bool TestConnection();

        /// <summary>
        /// Saves the extern auth settings depending on the set authorization mode
        /// </summary>
        /// <returns><c>true</c> if the settings could be saved successfully</returns>
        bool Save();

        /// <summary>
        /// Validates the configuration.
        /// </summary>
        /// <param name="errors">The resulting errors.</param>
        /// <returns><c>true</c> if validation was successful; otherwise, <c>false</c>.</returns>
        bool Validate(out IList<ValidationError> errors);
    }
}
