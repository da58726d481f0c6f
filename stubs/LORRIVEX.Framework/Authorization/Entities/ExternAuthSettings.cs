using System;

namespace LORRIVEX.Framework.Authorization.Entities
{
    public class ExternAuthSettings
    {
        public enum AuthenticationType
        {
            ActiveDirectory,
            Machine
        }

        public event EventHandler ConfigurationChanged;

        public bool Enabled { get; set; }

        public AuthenticationType SelectedAuthenticationType { get; set; }

        public string Domain { get; set; }
    }
}
