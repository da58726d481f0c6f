using System;
using System.Collections.Generic;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces
{
    /// <summary>
    /// Interface for a viewmodel dealing with selecting a user and logging in.
    /// </summary>
    public interface ILoginViewModel : IViewModel
    {
        /// <summary>
        /// Occurs when the card reader receiving a login
        /// </summary>
        event EventHandler LoggedWithCardCompleted;

        /// <summary>
        /// Gets/sets the setting whether the window can be closed without asking whether to start application or not
        /// </summary>
        bool CloseWithoutAsk { get; set; }

        /// <summary>
        /// Gets a value indicating whether [allow auto logout].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow auto logout]; otherwise, <c>false</c>.
        /// </value>
        bool AllowAutoLogout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use auto logout].
        /// </summary>
        /// <value><c>true</c> if [use auto logout]; otherwise, <c>false</c>.</value>
        bool UseAutoLogout { get; set; }

        /// <summary>
        /// Gets or sets the auto logout timeout.
        /// </summary>
        /// <value>The auto logout timeout.</value>
        int AutoLogoutTimeout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow users modify autologout].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [allow users modify autologout]; otherwise, <c>false</c>.
        /// </value>
        bool AllowUsersModifyAutologout { get; set; }

        /// <summary>
        /// Gets the avaliable user names.
        /// </summary>
        List<string> AvailableUserNames { get; }

        /// <summary>
        /// Gets a value indicating whether authentication was sucessful
        /// </summary>
        /// <value>
        /// <c>true</c> if [authentication succesful]; otherwise, <c>false</c>.
        /// </value>
        bool AuthenticationSuccessful { get; set; }

        /// <summary>
        /// Gets the card UID.
        /// </summary>
        string CardUid { get; }

        /// <summary>
        /// Gets a value indicating whether [allow temporary access].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [allow temporary access]; otherwise, <c>false</c>.
        /// </value>
        bool AllowTemporaryAccess { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to check for the predefined default password
        /// </summary>
        bool CheckForSystemDefaultPassword { get; }

        /// <summary>
        /// Gets a value indicating whether the login procedure is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [login enabled]; otherwise, <c>false</c>.
        /// </value>
        bool IsLoginEnabled { get; }
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        string Password { get; set; }

        /// <summary>
        /// Gets or sets the reason why the login was unsuccessful.
        /// </summary>
        /// <value>The display error.</value>
        string DisplayError { get; set; }

        /// <summary>
        /// Logins this instance.
        /// </summary>
        /// <returns><c>true</c> if the login was succesful; otherwise, <c>false</c>.</returns>
        bool Login();

        /// <summary>
        /// Gets the viewmodel for the lost password recovery
        /// </summary>
        /// <param name="defaultUserName">Name of the default user.</param>
        /// <returns>An ILostPasswordViewModel instance.</returns>
        ILostPasswordViewModel GetLostPasswordViewModel(string defaultUserName);

        /// <summary>
        /// Initializes the card reader.
        /// </summary>
        void InitializeCardReader();

        /// <summary>
        /// Terminates the card reader.
        /// </summary>
        void TerminateCardReader();
    }
}
