/*
 * Runs FolderUpdaterManager and the updater view models against a temporary folder of zip packages
 * named by version. The tests cover finding the newest package above the installed version,
 * building the description text, a full install with its events, and cancelling partway. The
 * constructor rebuilds the packages for every test, and each test gets a fresh folder from
 * TempFolderTest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.UI.ViewModels.Updater;
using LORRIVEX.Framework.Updater;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class UpdaterTests : TempFolderTest
    {
        private readonly string _packages;

        public UpdaterTests()
        {
            _packages = Path.Combine(Folder, "packages");
            // Two real packages and a zip file that is not an archive at all. The tests still
            // expect 1.2.0 to be found while that file is present.
            Directory.CreateDirectory(_packages);
            WritePackage("1.1.0", "app.txt", "1.1");
            WritePackage("1.2.0", "app.txt", "1.2", "lib/core.txt", "core");
            File.WriteAllText(Path.Combine(_packages, "notes.zip"), "not a package");
        }

        /// <summary>
        /// The files array alternates entry path and content. An odd length would index past the
        /// end at files[i + 1].
        /// </summary>
        private void WritePackage(string version, params string[] files)
        {
            using (ZipArchive zip = ZipFile.Open(Path.Combine(_packages, version + ".zip"), ZipArchiveMode.Create))
            {
                for (int i = 0; i < files.Length; i += 2)
                {
                    // A path such as lib/core.txt becomes a nested entry, which the install test
                    // expects to land in a subfolder.
                    using (var writer = new StreamWriter(zip.CreateEntry(files[i]).Open()))
                    {
                        writer.Write(files[i + 1]);
                    }
                }
            }
        }

        private FolderUpdaterManager Manager(string installedVersion, string installFolder)
        {
            // The install folder sits under the test folder, so each test's target is removed with
            // it.
            return new FolderUpdaterManager("Demo", installedVersion, _packages, Path.Combine(Folder, installFolder));
        }

        [Fact]
        public async Task TheNewestPackageAboveTheInstalledVersionIsFound()
        {
            // With 1.0.0 installed, both 1.1.0 and 1.2.0 are newer, and the newest one is chosen.
            CheckForUpdatesResult result = await new CheckForUpdatesViewModel(Manager("1.0.0", "install")).CheckForUpdatesAsync();
            Assert.True(result.UpdateAvailable);
            Assert.Equal("1.2.0", result.PackageInformation.Version);

            // When the installed version is already the newest, no update is reported. This also
            // exercises the synchronous check.
            Assert.False(new CheckForUpdatesViewModel(Manager("1.2.0", "install")).CheckForUpdates().UpdateAvailable);
        }

        [Fact]
        public void AnUpdateIsDescribedAndInstalled()
        {
            FolderUpdaterManager manager = Manager("1.0.0", "install");
            PackageInformation package = manager.CheckForUpdates().PackageInformation;
            package.Changes = new List<string> { "Faster import" };
            var updater = new UpdaterViewModel(manager, package);

            string description = updater.GetPackageDescriptionText();
            Assert.Contains(LocalizableStrings.updater_version + ": 1.2.0", description);
            Assert.Contains(LocalizableStrings.updater_releasedate + ": " + package.ReleaseDate, description);
            Assert.Contains(LocalizableStrings.updater_packagesize + ": " + package.PackageSize, description);
            Assert.Contains(LocalizableStrings.updater_changes + Environment.NewLine + "Faster import", description);
            Assert.DoesNotContain(LocalizableStrings.updater_bugfixes, description);

            var actions = new List<UpdaterAction>();
            int downloads = 0, extracted = 0, finished = 0;
            // Handlers are attached before StartUpdate. The assertions follow it directly, so the
            // whole update is expected to have run by the time it returns.
            updater.UpdateAction += (s, e) => actions.Add(e.Action);
            updater.DownloadProgress += (s, e) => downloads++;
            updater.DecompressProgress += (s, e) => extracted++;
            updater.UpdateDownloadFinished += (s, e) => finished++;
            updater.StartUpdate();

            Assert.Equal(new List<UpdaterAction> { UpdaterAction.DownloadStarting, UpdaterAction.DownloadFinished, UpdaterAction.DecompressStarting, UpdaterAction.DecompressFinished, UpdaterAction.UpdateFinished }, actions);
            Assert.True(downloads > 0);
            // Two decompress events match the two entries in the 1.2.0 package.
            Assert.Equal(2, extracted);
            Assert.Equal(1, finished);
            Assert.Equal("1.2", File.ReadAllText(Path.Combine(Folder, "install", "app.txt")));
            Assert.Equal("core", File.ReadAllText(Path.Combine(Folder, "install", "lib", "core.txt")));
            Assert.Equal(LocalizableStrings.updater_stepfinished, updater.CurrentStep);
            Assert.Equal(LocalizableStrings.updater_stepfinished, updater.CurrentStatus);
            // After the install the manager reports no update, so it now treats 1.2.0 as
            // installed.
            Assert.False(manager.CheckForUpdates().UpdateAvailable);
        }

        [Fact]
        public void CancelStopsTheUpdateBetweenFiles()
        {
            FolderUpdaterManager manager = Manager("1.0.0", "cancelled");
            var updater = new UpdaterViewModel(manager, manager.CheckForUpdates().PackageInformation);
            // Cancelling from the first decompress event stops extraction after app.txt. One file
            // remains, the status still reads file 1 of 2, and the step never reaches finished.
            updater.DecompressProgress += (s, e) => updater.CancelUpdate();
            updater.StartUpdate();

            Assert.Single(Directory.GetFiles(Path.Combine(Folder, "cancelled"), "*", SearchOption.AllDirectories));
            Assert.Equal(string.Format(LocalizableStrings.updater_decompressprogress, "1.2.0", "app.txt", 1, 2), updater.CurrentStatus);
            Assert.Equal(LocalizableStrings.updater_stepstartdecompress, updater.CurrentStep);
        }
    }
}
