using System;
using System.Collections.Generic;

namespace LORRIVEX.Framework.Licencing
{
    /// <summary>
    /// Reads, adds and activates the product's licence keys.
    /// </summary>
    public interface ILicencingManager
    {
        event EventHandler<LicencingEventArgs> LicencingEvent;

        string HardwareId { get; }

        string BaseLicenceKey { get; }

        ProductStatus CheckProductStatus();

        void GetProductStatus(out int currentValue, out int maxValue, out LicenceState state, out string valueLabel, out string maxValueLabel);

        string[] GetActivations();

        void ActivateLicence(string activationCode);

        void AddLicenceKeysFromString(string licenceKeys);

        int AddLicenceKeysFromFile(string filePath);

        void ReloadLicence();

        List<LicenceEntry> GetLicenceEntries();
    }
}
