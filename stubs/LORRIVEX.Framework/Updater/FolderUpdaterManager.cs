// Stand-in for the update server, which can't be had: the packages are zip files named
// "<version>.zip" in a local folder. An update copies the newest one in chunks, as a download
// would, and extracts it into the install folder file by file.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace LORRIVEX.Framework.Updater
{
    public class FolderUpdaterManager : IUpdaterManager
    {
        private const int ChunkSize = 64 * 1024;
        private readonly string _productName;
        private readonly string _packageFolder;
        private readonly string _installFolder;
        private volatile bool _cancelled;

        public FolderUpdaterManager(string productName, string installedVersion, string packageFolder, string installFolder)
        {
            _productName = productName;
            InstalledVersion = Version.Parse(installedVersion);
            _packageFolder = packageFolder;
            _installFolder = installFolder;
        }

        public event UpdateActionEventHandler UpdateAction;

        public event DownloadProgressEventHandler DownloadProgress;

        public event DecompressProgressEventHandler DecompressProgress;

        public event UpdateDownloadFinishedEventHandler UpdateDownloadFinished;

        public Version InstalledVersion { get; private set; }

        /// <summary>
        /// Finds the newest package above the installed version.
        /// </summary>
        public CheckForUpdatesResult CheckForUpdates()
        {
            Version version = null;
            FileInfo newest = new DirectoryInfo(_packageFolder).GetFiles("*.zip")
                .Where(f => Version.TryParse(Path.GetFileNameWithoutExtension(f.Name), out version) && version > InstalledVersion)
                .OrderByDescending(f => Version.Parse(Path.GetFileNameWithoutExtension(f.Name)))
                .FirstOrDefault();
            return new CheckForUpdatesResult
            {
                UpdateAvailable = newest != null,
                PackageInformation = newest == null ? null : new PackageInformation
                {
                    Version = Path.GetFileNameWithoutExtension(newest.Name),
                    ReleaseDate = newest.LastWriteTime,
                    PackageSize = newest.Length,
                    PackagePath = newest.FullName
                }
            };
        }

        /// <summary>
        /// Downloads and installs the package; Cancel stops it between chunks or files.
        /// </summary>
        public void Update(PackageInformation package)
        {
            _cancelled = false;
            string download = Path.GetTempFileName();
            try
            {
                RaiseAction(package, UpdaterAction.DownloadStarting);
                using (Stream source = File.OpenRead(package.PackagePath))
                using (Stream target = File.Create(download))
                {
                    var buffer = new byte[ChunkSize];
                    int read;
                    while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        target.Write(buffer, 0, read);
                        DownloadProgress?.Invoke(this, new DownloadProgressEventArgs { Package = package, ProductName = _productName, CurrentComponent = Path.GetFileName(package.PackagePath), DownloadedBytes = target.Length, TotalBytes = source.Length });
                        if (_cancelled)
                        {
                            return;
                        }
                    }
                }
                RaiseAction(package, UpdaterAction.DownloadFinished);
                UpdateDownloadFinished?.Invoke(this, new UpdateEventArgs { Package = package });

                RaiseAction(package, UpdaterAction.DecompressStarting);
                using (ZipArchive archive = ZipFile.OpenRead(download))
                {
                    var files = archive.Entries.Where(e => e.Name.Length > 0).ToList();
                    for (int i = 0; i < files.Count; i++)
                    {
                        string path = Path.Combine(_installFolder, files[i].FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        files[i].ExtractToFile(path, true);
                        DecompressProgress?.Invoke(this, new DecompressProgressEventArgs { Package = package, PackageName = package.Version, FileName = files[i].FullName, DecompressedFiles = i + 1, TotalFiles = files.Count });
                        if (_cancelled)
                        {
                            return;
                        }
                    }
                }
                RaiseAction(package, UpdaterAction.DecompressFinished);
                InstalledVersion = Version.Parse(package.Version);
                RaiseAction(package, UpdaterAction.UpdateFinished);
            }
            finally
            {
                File.Delete(download);
            }
        }

        public void Cancel()
        {
            _cancelled = true;
        }

        private void RaiseAction(PackageInformation package, UpdaterAction action)
        {
            UpdateAction?.Invoke(this, new UpdateActionEventArgs { Package = package, Action = action });
        }
    }
}
