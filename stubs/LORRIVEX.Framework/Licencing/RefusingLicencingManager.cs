// Stand-in for the maker's licence manager, which can't be had. It always refuses: it reads the
// keys of the licence file and those added by the user, accepts none of them, never activates
// anything, and reports the product as not licensed. Nothing in it, and no setting, makes a key
// or a licence state valid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LORRIVEX.Framework.Licencing
{
    public class RefusingLicencingManager : ILicencingManager
    {
        private readonly string _licenceFile;

        /// <param name="licenceFile">The licence file, a text of keys separated by ';' or line breaks.</param>
        public RefusingLicencingManager(string licenceFile)
        {
            _licenceFile = licenceFile;
        }

        public event EventHandler<LicencingEventArgs> LicencingEvent;

        /// <summary>
        /// Computed from this machine's name, processor count and operating system.
        /// </summary>
        public string HardwareId
        {
            get
            {
                string machine = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion;
                using (var sha = SHA256.Create())
                {
                    string hex = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(machine)).Take(8).Select(b => b.ToString("X2")));
                    return string.Join("-", Enumerable.Range(0, 4).Select(i => hex.Substring(i * 4, 4)));
                }
            }
        }

        /// <summary>
        /// Always none: no key is ever accepted.
        /// </summary>
        public string BaseLicenceKey
        {
            get { return null; }
        }

        public ProductStatus CheckProductStatus()
        {
            return File.Exists(_licenceFile) ? ProductStatus.NotLicensed : ProductStatus.FileNotFound;
        }

        public void GetProductStatus(out int currentValue, out int maxValue, out LicenceState state, out string valueLabel, out string maxValueLabel)
        {
            currentValue = 0;
            maxValue = 0;
            state = LicenceState.DemoExpired;
            valueLabel = string.Empty;
            maxValueLabel = string.Empty;
        }

        public string[] GetActivations()
        {
            return new string[0];
        }

        public void ActivateLicence(string activationCode)
        {
            Raise(LicencingEventArgs.LicencingAction.ActivationFails, activationCode);
        }

        public void AddLicenceKeysFromString(string licenceKeys)
        {
            Refuse(licenceKeys);
        }

        /// <returns>The number of keys added: always 0.</returns>
        public int AddLicenceKeysFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                Raise(LicencingEventArgs.LicencingAction.LicenceFileNotFound, filePath);
                return 0;
            }
            Refuse(File.ReadAllText(filePath));
            return 0;
        }

        public void ReloadLicence()
        {
            AddLicenceKeysFromFile(_licenceFile);
        }

        public List<LicenceEntry> GetLicenceEntries()
        {
            return new List<LicenceEntry>();
        }

        private void Refuse(string licenceKeys)
        {
            string[] keys = (licenceKeys ?? string.Empty).Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(k => k.Trim()).Where(k => k.Length > 0).ToArray();
            if (keys.Length == 0)
            {
                Raise(LicencingEventArgs.LicencingAction.BaseLicenceKeyNone, string.Empty);
            }
            foreach (string key in keys)
            {
                Raise(LicencingEventArgs.LicencingAction.BaseLicenceKeyInvalid, key);
            }
        }

        private void Raise(LicencingEventArgs.LicencingAction action, string additionalData)
        {
            LicencingEvent?.Invoke(this, new LicencingEventArgs(action, additionalData));
        }
    }
}
