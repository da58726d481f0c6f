/*
 * Each setter stores its value and then raises ConfigurationChanged, even when the value is
 * unchanged.
 */
using System;

namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// Where external users sign in: a domain's directory or this machine. Every change raises
    /// ConfigurationChanged.
    /// </summary>
    public class ExternAuthSettings
    {
        public enum AuthenticationType
        {
            ActiveDirectory,
            Machine
        }

        private bool _enabled;
        private AuthenticationType _selectedAuthenticationType;
        private string _domain;

        public event EventHandler ConfigurationChanged;

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnConfigurationChanged(); }
        }

        public AuthenticationType SelectedAuthenticationType
        {
            get { return _selectedAuthenticationType; }
            set { _selectedAuthenticationType = value; OnConfigurationChanged(); }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; OnConfigurationChanged(); }
        }

        protected virtual void OnConfigurationChanged()
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
