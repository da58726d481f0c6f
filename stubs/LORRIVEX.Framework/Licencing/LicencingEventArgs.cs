using System;

namespace LORRIVEX.Framework.Licencing
{
    /// <summary>
    /// What the licence manager did or asks; a handler answers through Response.
    /// </summary>
    public class LicencingEventArgs : EventArgs
    {
        public enum LicencingAction
        {
            BaseLicenceKeyAdded,
            BaseLicenceKeyInvalid,
            BaseLicenceKeySame,
            BaseLicenceKeyNone,
            BaseLicenceKeyOverwrite,
            LicenceExtensionOverwrite,
            LicenceFileNotFound,
            ActivationFails,
            ActivationSuccess
        }

        public LicencingEventArgs(LicencingAction action, string additionalData)
        {
            Action = action;
            AdditionalData = additionalData;
        }

        public LicencingAction Action { get; private set; }

        public string AdditionalData { get; private set; }

        public bool Response { get; set; }
    }
}
