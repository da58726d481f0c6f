using System;
using System.Collections.Generic;
using LORRIVEX.Framework.Authorization.Entities;
using LORRIVEX.Framework.Authorization.UI.ViewModels.Helper;

namespace LORRIVEX.Framework.UI.ViewModels.Authorization.Interfaces
{
    /// <summary>
    /// interface for a user entity view model
    /// </summary>
    public interface IUserEditViewModel : IViewModel
    {
        /// <summary>
        /// the currently selected user entity
        /// </summary>
        UserEditEntity UserEdit { get; }

        /// <summary>
        /// Gets the authorization application id.
        /// </summary>
        short AuthorizationApplicationId { get; }

        /// <summary>
        /// Gets the available permissions.
        /// </summary>
        IList<PermissionInfo> AvailablePermissions { get; }

        /// <summary>
        /// Gets a value indicating whether [allow card reader login].
        /// </summary>
        /// <value><c>true</c> if [allow card reader login]; otherwise, <c>false</c>.</value>
        bool AllowCardReaderLogin { get; }

        /// <summary>
        /// Occurs when the selected user is changed from outside to this view model
        /// </summary>
        event EventHandler UserChanged;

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
        /// Gets the type of the card reader.
        /// </summary>
        string CardReaderType { get; }

        /// <summary>
        /// Gets the com port of the card reader.
        /// </summary>
        string CardReaderPort { get; }

        /// <summary>
        /// Gets the serial number of the card reader.
        /// </summary>
        string CardReaderSerial { get; }

        /// <summary>
        /// Gets the master key for the card reader.
        /// </summary>
        string CardReaderMasterKey { get; }

        /// <summary>
        /// Saves the selected user.
        /// </summary>
        /// <returns><c>true</c> if saving was successful; otherwise, <c>false</c>.</returns>
        bool Save();

        /// <summary>
        /// Validates the user specified in the property UserEdit.
        /// </summary>
        /// <param name="errors">The resulting errors.</param>
        /// <returns><c>true</c> if validation was successful; otherwise, <c>false</c>.</returns>
        bool Validate(out IList<ValidationError> errors);

        /// <summary>
        /// Gets the card UID.
        /// </summary>
        void GetCardUid();
    }
}
