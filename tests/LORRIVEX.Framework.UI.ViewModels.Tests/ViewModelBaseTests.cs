/*
 * Covers the view model base classes. It checks the validation and change tracking of
 * DatabaseSettingsViewModelBase through a small concrete subclass, and checks that every property
 * declared on MainViewModelBase raises PropertyChanged with its own name. A further subclass
 * overrides DatabaseName to check that the validation rules still apply to an overridden property.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using LORRIVEX.Framework.Resources;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class ViewModelBaseTests
    {
        /// <summary>
        /// The smallest concrete settings class: Save only counts calls, and Cancel does nothing.
        /// </summary>
        private class DatabaseSettingsViewModel : DatabaseSettingsViewModelBase
        {
            public int Saves;

            public override void Save()
            {
                Saves++;
            }

            public override void Cancel()
            {
            }
        }

        /// <summary>
        /// Replaces DatabaseName with a plain auto-property, so any check on the name must come
        /// from the base validation, not from the setter.
        /// </summary>
        private class OwnNameSettingsViewModel : DatabaseSettingsViewModel
        {
            public override string DatabaseName { get; set; }
        }

        [Fact]
        public void AnOverriddenValidatedPropertyIsStillValidated()
        {
            // A location alone is not enough: an empty name still makes the settings invalid and
            // is listed in Error.
            var settings = new OwnNameSettingsViewModel { DatabaseName = "", DatabaseLocation = "db01" };
            Assert.False(settings.IsValid);
            Assert.Contains(LocalizableStrings.settings_database_error_databasenamerequired, settings.Error);
        }

        [Fact]
        public async Task DatabaseSettingsNotifyValidateAndSave()
        {
            var settings = new DatabaseSettingsViewModel();
            var changed = new List<string>();
            settings.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // The indexer returns the error for the named property, or an empty string once it is
            // valid. A fresh instance is invalid but not yet modified.
            Assert.Equal(LocalizableStrings.settings_database_error_databasenamerequired, settings["DatabaseName"]);
            Assert.False(settings.IsValid);
            Assert.False(settings.IsModified);

            settings.DatabaseName = "Production";
            settings.DatabaseLocation = "db01";
            Assert.Contains("DatabaseName", changed);
            Assert.True(settings.IsModified);
            Assert.Equal(string.Empty, settings["DatabaseName"]);
            Assert.True(settings.IsValid);

            // Turning on credentials makes a username required.
            settings.UseCredentials = true;
            Assert.Equal(LocalizableStrings.settings_database_error_usernamerequired, settings["Username"]);
            settings.Username = "sa";
            settings.Password = "Secret";
            // The two passwords differ only in letter case, so the comparison is case-sensitive.
            settings.ConfirmPassword = "secret";
            Assert.Equal(LocalizableStrings.settings_database_error_passwordmismatch, settings["Password"]);
            Assert.False(settings.IsValid);
            settings.ConfirmPassword = "Secret";
            Assert.True(settings.IsValid);

            // SaveAsync ends in exactly one call to the overridden Save.
            await settings.SaveAsync();
            Assert.Equal(1, settings.Saves);
        }

        [Fact]
        public void MainViewModelSettersNotifyTheirOwnNames()
        {
            var main = new MainViewModelBase();
            // DeclaredOnly limits the check to properties declared on MainViewModelBase itself.
            foreach (PropertyInfo property in typeof(MainViewModelBase).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                var changed = new List<string>();
                main.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
                // A bool is flipped so the new value always differs. Every other property is given
                // a new List<string>, so the loop assumes each such property accepts one.
                object value = property.PropertyType == typeof(bool) ? (object)!(bool)property.GetValue(main) : new List<string>();
                property.SetValue(main, value);
                Assert.Contains(property.Name, changed);
            }
        }
    }
}
