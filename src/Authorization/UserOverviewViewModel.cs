using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization
{
    /// <summary>
    /// the view model of the User account management view
    /// </summary>
    public class UserOverviewViewModel : ViewModelBase, IUserOverviewViewModel
    {
        /// <summary>
        /// Event raised when the logged in user has been changed in the authorization system
        /// </summary>
        public event EventHandler LoggedInUserChanged;
        /// <summary>
        /// Event raised, when some details of the logged in user have changed
        /// </summary>
        public event EventHandler LoggedInUserDetailsChanged;
        /// <summary>
        /// Event raised when the users list has changed
        /// </summary>
        public event EventHandler UsersListChanged;

        /// <summary>
        /// Gets the authorization manager.
        /// </summary>
        protected IAuthorizationService Manager { get; private set; }

        private IList<User> _users;
        /// <summary>
        /// Gets the list of users.
        /// </summary>
        public IList<User> Users
        {
            get { return _users; }
            set
            {
                // This is a reference comparison, so reassigning the same list raises no
                // UsersListChanged.
                if (_users != value)
                {
                    _users = value;
                    if (UsersListChanged != null)
                        UsersListChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the current user.
        /// </summary>
        /// <value>The current user.</value>
        public User CurrentUser
        {
            get
            {
                return Manager.CurrentUser;
            }
        }

        /// <summary>
        /// Gets the system user id.
        /// </summary>
        /// <value>The system user id.</value>
        public int SystemUserId
        {
            get
            {
                return Manager.SystemUserId;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserOverviewViewModel"/> class.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="inDesignMode">if set to <c>true</c> [in design mode].</param>
        /// <exception cref="System.ArgumentNullException">manager</exception>
        public UserOverviewViewModel(IAuthorizationService manager, bool inDesignMode = false)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");

            Manager = manager;
            Manager.LoggedInUserChanged += Manager_LoggedInUserChanged;
            Manager.LoggedInUserDetailsChanged += Manager_LoggedInUserDetailsChanged;
            // In design mode no users are loaded and Users stays null.
            if (!inDesignMode)
                this.Users = Manager.GetUsers();
        }

        void Manager_LoggedInUserDetailsChanged(object sender, EventArgs e)
        {
            if (LoggedInUserDetailsChanged != null)
                LoggedInUserDetailsChanged(sender, e);
        }

        void Manager_LoggedInUserChanged(object sender, EventArgs e)
        {
            if (LoggedInUserChanged != null)
                LoggedInUserChanged(sender, e);
        }

        /// <summary>
        /// Determines whether the specified user can be handled by the current user.
        /// </summary>
        /// <param name="userToCheck">The user to check.</param>
        /// <returns>
        ///   <c>true</c> if the specified user to check can be handled by the current user; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeHandledByCurrentUser(User userToCheck)
        {
            //Always allow when user wants to edit himself
            if (userToCheck.UserId == Manager.CurrentUser.UserId)
                return true;

            // Reached only for other users, since the check above already lets users handle their
            // own account. Throws if nobody is logged in.
            return userToCheck.CanBeHandledByCurrentUser(Manager.GetAvailablePermissions(), Manager.CurrentUser, Manager.GetSpecialPermissionIds());
        }

        /// <summary>
        /// Determines whether the given user can be edited by the current user.
        /// </summary>
        /// <param name="userToCheck">The user to check.</param>
        /// <returns>
        ///   <c>true</c> if the specified user to check can be edited by the current user; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeEditedByCurrentUser(User userToCheck)
        {
            //Always allow when user wants to edit hiself
            if (userToCheck.UserId == Manager.CurrentUser.UserId)
                return true;

            // Editing other users needs only the modify right on user management. Unlike roles, no
            // hierarchy check is made here.
            return Manager.Acquire(Manager.AuthorizationApplicationId, Manager.UserManagementPermissionId, AccessControl.ENABLE_MODIFY);
        }

        /// <summary>
        /// Determines whether the specified user can be deleted by the current user.
        /// </summary>
        /// <param name="userToCheck">The user to check.</param>
        /// <returns>
        ///   <c>true</c> if the specified user can be deleted by the current user; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBeDeletedByCurrentUser(User userToCheck)
        {
            // The system user can never be deleted, even by a user holding the delete right.
            return Manager.Acquire(Manager.AuthorizationApplicationId, Manager.UserManagementPermissionId, AccessControl.ENABLE_DELETE) &&
                !(userToCheck.UserId == Manager.SystemUserId);
        }

        /// <summary>
        /// Determines whether current user can create user.
        /// </summary>
        /// <returns><c>true</c> if the [is create user allowed]; otherwise, <c>false</c>.</returns>
        public bool CanCurrentUserCreateUser()
        {
            return Manager.Acquire(Manager.AuthorizationApplicationId, Manager.UserManagementPermissionId, AccessControl.ENABLE_CREATE);
        }

        /// <summary>
        /// Determines whether current user can modify other users.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if can modify; otherwise, <c>false</c>.
        /// </returns>
        public bool CanCurrenUserModifyUsers()
        {
            return Manager.Acquire(Manager.AuthorizationApplicationId, Manager.UserManagementPermissionId, AccessControl.ENABLE_MODIFY);
        }

        /// <summary>
        /// Deletes the user.
        /// </summary>
        /// <param name="userToDelete">The user to delete.</param>
        /// <returns>
        /// <c>true</c> if deletion was successful; otherwise, <c>false</c>.
        /// </returns>
        public bool DeleteUser(User userToDelete)
        {
            return Manager.DeleteUser(userToDelete.UserId);
        }

        /// <summary>
        /// Gets the user edit view model.
        /// </summary>
        /// <param name="userToEdit">The user to edit.</param>
        /// <returns>An <c>IUserEditViewModel</c> instance.</returns>
        public virtual IUserEditViewModel GetUserEditViewModel(User userToEdit)
        {
            // A null user means a new user is being created. The fresh user has an empty name, so
            // the edit view model assigns the next free id.
            if (userToEdit == null)
                userToEdit = Manager.CreateUser();

            return new UserEditViewModel(Manager, userToEdit);
        }

        /// <summary>
        /// Refreshes the users list.
        /// </summary>
        public void RefreshUsers()
        {
            // The returned list is assigned as is, and the change event fires only if a different
            // instance comes back.
            this.Users = Manager.GetUsers();
        }
    }
}
