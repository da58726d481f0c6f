using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces
{
    /// <summary>
    /// Interface of the user overview view model
    /// </summary>
    public interface IUserOverviewViewModel : IViewModel
    {
        /// <summary>
        /// Gets the list of users.
        /// </summary>
        IList<User> Users { get; }

        /// <summary>
        /// Gets the current user.
        /// </summary>
        /// <value>The current user.</value>
        User CurrentUser { get; }

        /// <summary>
        /// Gets the system user id.
        /// </summary>
        /// <value>The system user id.</value>
        int SystemUserId { get; }

        /// <summary>
        /// Event raised when the logged in user has been changed in the authorization system
        /// </summary>
        event EventHandler LoggedInUserChanged;
        /// <summary>
        /// Event raised, when some details of the logged in user have changed
        /// </summary>
        event EventHandler LoggedInUserDetailsChanged;
        /// <summary>
        /// Event raised when the users list has changed
        /// </summary>
        event EventHandler UsersListChanged;

        /// <summary>
        /// Determines whether the specified user can be handled by the current user.
        /// </summary>
        /// <param name="userToCheck">The user to check.</param>
        /// <returns>
        /// 	<c>true</c> if the specified user to check can be handled by the current user; otherwise, <c>false</c>.
        /// </returns>
        bool CanBeHandledByCurrentUser(User userToCheck);

        /// <summary>
        /// Determines whether the given user can be edited by the current user.
        /// </summary>
        /// <param name="userToCheck">The user to check.</param>
        /// <returns>
        ///   <c>true</c> if the specified user to check can be edited by the current user; otherwise, <c>false</c>.
        /// </returns>
        bool CanBeEditedByCurrentUser(User userToCheck);

        /// <summary>
        /// Determines whether the specified user can be deleted by the current user.
        /// </summary>
        /// <param name="userToCheck">The user to check.</param>
        /// <returns>
        /// 	<c>true</c> if the specified user can be deleted by the current user; otherwise, <c>false</c>.
        /// </returns>
        bool CanBeDeletedByCurrentUser(User userToCheck);

        /// <summary>
        /// Determines whether current user can create user.
        /// </summary>
        /// <returns><c>true</c> if the [is create user allowed]; otherwise, <c>false</c>.</returns>
        bool CanCurrentUserCreateUser();

        /// <summary>
        /// Determines whether current user can modify other users.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if can modify; otherwise, <c>false</c>.
        /// </returns>
        bool CanCurrenUserModifyUsers();

        /// <summary>
        /// Deletes the user.
        /// </summary>
        /// <param name="userToDelete">The user to delete.</param>
        /// <returns>
        /// <c>true</c> if deletion was successful; otherwise, <c>false</c>.
        /// </returns>
        bool DeleteUser(User userToDelete);

        /// <summary>
        /// Gets the user edit view model.
        /// </summary>
        /// <param name="userToEdit">The user to edit.</param>
        /// <returns>An <c>IUserEditViewModel</c> instance.</returns>
        IUserEditViewModel GetUserEditViewModel(User userToEdit);

        /// <summary>
        /// Refreshes the users list.
        /// </summary>
        void RefreshUsers();
    }
}
