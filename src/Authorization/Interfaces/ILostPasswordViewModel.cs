using System.Collections.Generic;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces
{
    /// <summary>
    /// ViewModel for retrieving a lost password
    /// </summary>
    public interface ILostPasswordViewModel : IViewModel
    {
        /// <summary>
        /// Gets the challenge to provide to server.
        /// </summary>
        /// <value>The challenge.</value>
        string Challenge { get; }
        /// <summary>
        /// Gets or sets the response to answer to server.
        /// </summary>
        /// <value>The response.</value>
        string Response { get; set; }
        /// <summary>
        /// Gets a reference to identify application on the server.
        /// </summary>
        /// <value>The temporary access application reference.</value>
        string TemporaryAccessApplicationReference { get; }

        /// <summary>
        /// Gets a value indicating whether [allow login].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [allow login]; otherwise, <c>false</c>.
        /// </value>
        bool AllowLogin { get; }

        /// <summary>
        /// Gets the avaliable user names.
        /// </summary>
        List<string> AvailableUserNames { get; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        string SelectedUserName { get; set; }

        /// <summary>
        /// Gets a value indicating whether to show error
        /// </summary>
        bool ShowError { get; }

        /// <summary>
        /// Activates temporary access.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if login was successful with temporary access; otherwise, <c>false</c>.
        /// </returns>
        bool Login();
    }
}
