/*
 * Tests LicencingViewModel against two ILicencingManager doubles. The first reports an expired
 * demo and rejects the keys and the activation the test gives it. The view model turns each
 * outcome into a localized message raised through MessageHandling, or into a view switch raised
 * through ViewContextChanged. The nested LicencingManager returns a fixed status with a settable
 * state, so each LicenceState can be matched to its status message. It also raises LicencingEvent,
 * which shows how the view model answers an overwrite question and then reports an added key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LORRIVEX.Framework.Licencing;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.UI.ViewModels.Licencing;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class LicencingTests : TempFolderTest
    {
        /// <summary>
        /// The overview text shows this run of dashes in place of the licence key and the
        /// activation code when there are none.
        /// </summary>
        private const string Dashes = "--------------------------------";

        [Fact]
        public void TheLicenceManagerRefusesEveryKeyAndActivation()
        {
            string licenceFile = Path.Combine(Folder, "product.lic");
            var licencing = new LicencingViewModel(new RefusingLicencingManager(licenceFile));
            var messages = new List<MessageHandlingEventArgs>();
            var contexts = new List<ViewContext>();
            licencing.MessageHandling += (s, e) => messages.Add(e);
            licencing.ViewContextChanged += (s, c) => contexts.Add(c);

            licencing.UpdateProductStatus();
            Assert.Equal(LicenceState.DemoExpired, licencing.StatusLicenceState);
            Assert.Equal(LocalizableStrings.licence_demoexpired, licencing.StatusMessage);
            Assert.False(licencing.ProductDescriptionFileAvailable);
            // The hardware id is four groups of four upper-case hexadecimal digits joined by
            // dashes.
            Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){3}$", licencing.HardwareId);
            Assert.Equal(LocalizableStrings.licence_licenceheader + ":\r\n     " + Dashes + "\r\n"
                + LocalizableStrings.licence_hardwareidheader + ":\r\n     " + licencing.HardwareId + "\r\n"
                + LocalizableStrings.licence_activationcodeheader + ":\r\n     " + Dashes, licencing.GetLicenceOverviewText());

            // The keys are split at the semicolon and trimmed. Each rejected key gets its own
            // error message, with %Invalid% replaced by that key.
            licencing.AddLicenceKeysFromString("ABCD-1234; EFGH-5678");
            // A blank string produces the "no licence code" message rather than an invalid-key
            // message.
            licencing.AddLicenceKeysFromString(" ");
            Assert.Equal(new[]
            {
                LocalizableStrings.licence_licencecodeinvalid.Replace("%Invalid%", "ABCD-1234"),
                LocalizableStrings.licence_licencecodeinvalid.Replace("%Invalid%", "EFGH-5678"),
                LocalizableStrings.licence_licencecodenone
            }, messages.Select(m => m.Message));
            Assert.Equal(MessageHandlingType.Error, messages[0].MessageType);

            // A failed activation leaves the view on AddActivation and reports the activation
            // error. ReloadLicence then returns to LicenceOverview, and the contexts list shows
            // each switch was raised once, in that order.
            licencing.ActivateLicence("ACT-42");
            Assert.Equal(ViewContext.AddActivation, licencing.CurrentViewContext);
            Assert.Equal(LocalizableStrings.licence_activationerror, messages.Last().Message);
            licencing.ReloadLicence();
            Assert.Equal(ViewContext.LicenceOverview, licencing.CurrentViewContext);
            Assert.Equal(new List<ViewContext> { ViewContext.AddActivation, ViewContext.LicenceOverview }, contexts);

            File.WriteAllText(licenceFile, "KEY-1\nKEY-2\n");
            // No key is accepted from the file. The last message names KEY-2, the file's second
            // line. Once the file exists, ProductDescriptionFileAvailable reads true.
            Assert.Equal(0, licencing.AddLicenceKeysFromFile(licenceFile));
            Assert.Equal(LocalizableStrings.licence_licencecodeinvalid.Replace("%Invalid%", "KEY-2"), messages.Last().Message);
            Assert.True(licencing.ProductDescriptionFileAvailable);
            Assert.Empty(licencing.GetLicenceEntries());

            // Each placeholder in the template is replaced by its localized word, while the ", "
            // separators stay as written.
            Assert.Equal(LocalizableStrings.licence_unlimited + ", " + LocalizableStrings.licence_activated + ", " + LocalizableStrings.licence_deactivated,
                licencing.GetLocalizedLicenceDescription("%unlimited%, %activated%, %deactivated%"));
        }

        /// <summary>
        /// A test double with fixed hardware id, base key and progress values; only State changes
        /// between cases. AddLicenceKeysFromString invokes LicencingEvent directly, so it needs a
        /// subscriber, which the view model supplies.
        /// </summary>
        private class LicencingManager : ILicencingManager
        {
            public LicenceState State;

            public event EventHandler<LicencingEventArgs> LicencingEvent;

            public string HardwareId { get { return "0000"; } }
            public string BaseLicenceKey { get { return "BASE-1"; } }

            public ProductStatus CheckProductStatus() { return ProductStatus.Licensed; }

            public void GetProductStatus(out int currentValue, out int maxValue, out LicenceState state, out string valueLabel, out string maxValueLabel)
            {
                currentValue = 3;
                maxValue = 30;
                state = State;
                // The expected messages below receive this value label, "27", in their %day%
                // placeholder.
                valueLabel = "27";
                maxValueLabel = "30 days";
            }

            public string[] GetActivations() { return new[] { "ACT-1" }; }
            public void ActivateLicence(string activationCode) { }
            public int AddLicenceKeysFromFile(string filePath) { return 0; }
            public void ReloadLicence() { }
            public List<LicenceEntry> GetLicenceEntries() { return new List<LicenceEntry>(); }

            public void AddLicenceKeysFromString(string licenceKeys)
            {
                // The manager first asks whether the base key may be overwritten. The handler's
                // answer comes back in Response, and only a true answer leads to the second,
                // key-added event.
                var args = new LicencingEventArgs(LicencingEventArgs.LicencingAction.BaseLicenceKeyOverwrite, licenceKeys);
                LicencingEvent(this, args);
                if (args.Response)
                {
                    LicencingEvent(this, new LicencingEventArgs(LicencingEventArgs.LicencingAction.BaseLicenceKeyAdded, licenceKeys));
                }
            }
        }

        [Fact]
        public void EachLicenceStateHasItsMessage()
        {
            var manager = new LicencingManager();
            var licencing = new LicencingViewModel(manager);
            // States that carry a count replace %day% with the value label "27"; the others map to
            // fixed text.
            var expected = new Dictionary<LicenceState, string>
            {
                { LicenceState.Demo, LocalizableStrings.licence_demoexpires.Replace("%day%", "27") },
                { LicenceState.TrialNeedsActivation, LocalizableStrings.licence_activationrequiredin.Replace("%day%", "27") },
                { LicenceState.TrialActivationExpired, LocalizableStrings.licence_activationrequired },
                { LicenceState.Valid, LocalizableStrings.licence_validuntil.Replace("%day%", "27") },
                { LicenceState.Unlimited, LocalizableStrings.licence_validuntilunlimited },
                { LicenceState.LicenceExpired, LocalizableStrings.licence_licenceexpired }
            };
            foreach (var state in expected)
            {
                manager.State = state.Key;
                licencing.UpdateProductStatus();
                Assert.Equal(state.Value, licencing.StatusMessage);
                // The max value label passes through unchanged for every state.
                Assert.Equal("30 days", licencing.StatusMaxValueLabel);
            }
            // This manager has a base key, so it appears in the overview where the refusing
            // manager's text showed dashes.
            Assert.Contains("BASE-1\r\n", licencing.GetLicenceOverviewText());

            var questions = new List<MessageHandlingEventArgs>();
            // The handler answers yes only to questions. The overwrite question is accepted, so
            // the key-added notice follows, with %Added% replaced by "NEW-1".
            licencing.MessageHandling += (s, e) => { questions.Add(e); e.Response = e.MessageType == MessageHandlingType.Question; };
            licencing.AddLicenceKeysFromString("NEW-1");
            Assert.Equal(new[] { LocalizableStrings.licence_overwritebase, LocalizableStrings.licence_licencecodeadded.Replace("%Added%", "NEW-1") }, questions.Select(q => q.Message));
        }
    }
}
