/*
 * Checks AboutViewModel against a fake IApplicationContext whose properties each test sets. The
 * tests cover the version and release date copied from the context, the licence text taken from
 * the view model assembly's resources unless the second constructor argument is true, and
 * CurrentText keeping each value it is given. They also check that an expiration date in the past
 * counts as visible and expired for a Beta milestone but not for Release.
 */
using System;
using System.Resources;
using LORRIVEX.Framework.ApplicationContext;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class AboutViewModelTests
    {
        /// <summary>
        /// Plain settable implementation, so each test builds exactly the context values it needs
        /// without a real application.
        /// </summary>
        private class Context : IApplicationContext
        {
            public string CurrentVersion { get; set; }
            public DateTime ReleaseDate { get; set; }
            public DateTime VersionExpiration { get; set; }
            public Milestones CurrentMilestone { get; set; }
        }

        [Fact]
        public void AboutShowsTheContextAndTheLicenceText()
        {
            // VersionExpiration is MaxValue so the expiration can never lie in the past during
            // this test.
            var context = new Context { CurrentVersion = "2.1.0", ReleaseDate = new DateTime(2026, 3, 1), VersionExpiration = DateTime.MaxValue, CurrentMilestone = Milestones.Release };
            var about = new AboutViewModel(context, false);
            // Reads the same "LicenseText" resource the view model uses, so the comparison below
            // does not copy the text into the test.
            string licenceText = new ResourceManager("LORRIVEX.Framework.UI.ViewModels.Properties.Resources", typeof(AboutViewModel).Assembly).GetString("LicenseText");

            Assert.Equal("2.1.0", about.Version);
            Assert.Equal(new DateTime(2026, 3, 1), about.ReleaseDate);
            // Guards the equality below, which would also pass if both the resource and
            // LicenceText were empty.
            Assert.False(string.IsNullOrWhiteSpace(licenceText));
            Assert.Equal(licenceText, about.LicenceText);
            // With true as the second argument the licence text is left empty.
            Assert.Equal(string.Empty, new AboutViewModel(context, true).LicenceText);

            about.CurrentText = "Loading modules";
            Assert.Equal("Loading modules", about.CurrentText);
            about.CurrentText = "Ready";
            Assert.Equal("Ready", about.CurrentText);
        }

        [Fact]
        public void AnExpiredVersionCountsOnlyBeforeRelease()
        {
            // The expiration is one day before now, so it has already passed when the view model
            // reads it.
            var beta = new AboutViewModel(new Context { CurrentVersion = "1.0", VersionExpiration = DateTime.Now.AddDays(-1), CurrentMilestone = Milestones.Beta }, true);
            Assert.True(beta.VersionExpirationVisible);
            Assert.True(beta.Expired);

            var release = new AboutViewModel(new Context { CurrentVersion = "1.0", VersionExpiration = DateTime.Now.AddDays(-1), CurrentMilestone = Milestones.Release }, true);
            Assert.False(release.VersionExpirationVisible);
            Assert.False(release.Expired);
        }
    }
}
