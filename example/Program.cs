/*
 * Builds an in-memory authorization service with no permissions, whose SYSTEM password is the same
 * constant the login uses, and prints every message request to the console with an Ok answer. It
 * then signs in as SYSTEM, prints the outcome or the login's error text, and lists each user with
 * role and last login. The exit code is 0 when sign-in succeeds and 1 otherwise.
 */
using System;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.Services;
using LORRIVEX.Framework.UI.ViewModels.Authorization;
using LORRIVEX.Framework.UI.ViewModels.Helpers;

namespace LORRIVEX.Framework.UI.ViewModels.Example
{
    /// <summary>
    /// Signs in as SYSTEM through LoginViewModel on the in-memory authorization service and lists
    /// the users through UserOverviewViewModel.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            const string systemPassword = "Example!2026";
            var service = new InMemoryAuthorizationService(systemPassword, new PermissionInfo[0]);
            // Answering Ok to each request lets any message raised by the view models below go on
            // without a user.
            MessageServiceHelper.MessageRequestedEvent += (message, type, ex) =>
            {
                Console.WriteLine("{0}: {1}", type, message);
                return MessageResult.Ok;
            };

            var login = new LoginViewModel(service) { UserName = "SYSTEM", Password = systemPassword };
            bool loggedIn = login.Login();
            Console.WriteLine("Login as {0}: {1}", login.UserName, loggedIn ? "succeeded" : login.DisplayError);

            var users = new UserOverviewViewModel(service);
            foreach (User user in users.Users)
            {
                Console.WriteLine("User {0}: {1} ({2}), role {3}, last login {4:g}", user.UserId, user.UserName, user.DisplayName, user.Role.RoleName, user.LastLogin);
            }
            // Only the login result sets the exit code; listing the users does not change it.
            return loggedIn ? 0 : 1;
        }
    }
}
