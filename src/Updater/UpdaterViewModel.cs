/*
 * Drives installation of one update package through the updater manager and passes the manager's
 * progress events on to its own subscribers. Each manager event goes through a private handler to
 * a protected virtual On method. That method first updates CurrentStep or CurrentStatus from
 * localized text, then raises the event again with the original sender and arguments. The package
 * description is built once in the constructor and kept in VersionDescription. StartUpdate hands
 * the stored package to the manager, and CancelUpdate asks the manager to stop.
 */
using System;
using System.Text;
using System.Threading.Tasks;

using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.Updater;
using LORRIVEX.Framework.UI.ViewModels.Updater.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels.Updater
{
    public class UpdaterViewModel : ViewModelBase, IUpdaterViewModel
    {
        protected IUpdaterManager Manager { get; private set; }
        /// <summary>
        /// CurrentStep and CurrentStatus change without any property notification, so listeners
        /// read them when a relayed event arrives.
        /// </summary>
        public string CurrentStep { get; private set; }
        public string CurrentStatus { get; private set; }

        private PackageInformation _availablePackage;
        private string _versionDescription;
        public string VersionDescription
        {
            get
            {
                return _versionDescription;
            }
            protected set
            {
                if (_versionDescription != value)
                {
                    _versionDescription = value;
                    OnPropertyChanged(false, "VersionDescription");
                }
            }
        }

        public event UpdateActionEventHandler UpdateAction;
        public event DecompressProgressEventHandler DecompressProgress;
        public event DownloadProgressEventHandler DownloadProgress;
        public event UpdateDownloadFinishedEventHandler UpdateDownloadFinished;
        
        public UpdaterViewModel(IUpdaterManager manager, PackageInformation packageInformation)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            if (packageInformation == null)
            {
                throw new ArgumentNullException("packageInformation");
            }
            Manager = manager;

            // Through these handlers the manager holds references to this view model for as long
            // as they stay subscribed.
            Manager.DecompressProgress += Manager_DecompressProgress;
            Manager.DownloadProgress += Manager_DownloadProgress;
            Manager.UpdateAction += Manager_UpdateAction;
            Manager.UpdateDownloadFinished += Manager_UpdateDownloadFinished;

            _availablePackage = packageInformation;

            // This call is made for its side effect of filling VersionDescription. Its return
            // value is ignored here.
            GetPackageDescriptionText();
        }

        protected virtual void OnUpdateAction(object sender, UpdateActionEventArgs args)
        {
            // An action outside these five cases leaves step and status unchanged but is still
            // relayed.
            switch (args.Action)
            {
                case UpdaterAction.DownloadStarting:
                    CurrentStep = LocalizableStrings.updater_stepstartdownload;
                    // At each stage, step and status get the same text. Progress events later
                    // overwrite only the status.
                    CurrentStatus = LocalizableStrings.updater_stepstartdownload;
                    break;
                case UpdaterAction.DownloadFinished:
                    CurrentStep = LocalizableStrings.updater_stepdownloadfinished;
                    CurrentStatus = LocalizableStrings.updater_stepdownloadfinished;
                    break;
                case UpdaterAction.DecompressStarting:
                    CurrentStep = LocalizableStrings.updater_stepstartdecompress;
                    CurrentStatus = LocalizableStrings.updater_stepstartdecompress;
                    break;
                case UpdaterAction.DecompressFinished:
                    CurrentStep = LocalizableStrings.updater_stepdecompressfinished;
                    CurrentStatus = LocalizableStrings.updater_stepdecompressfinished;
                    break;
                case UpdaterAction.UpdateFinished:
                    CurrentStep = LocalizableStrings.updater_stepfinished;
                    CurrentStatus = LocalizableStrings.updater_stepfinished;
                    break;
            }
            UpdateAction?.Invoke(sender, args);
        }

        protected virtual void OnDownloadProgress(object sender, DownloadProgressEventArgs args)
        {
            // The format arguments are product name, component, bytes downloaded and total bytes,
            // in that order, and the localized string's placeholders must follow this order.
            CurrentStatus = string.Format(LocalizableStrings.updater_downloadprogress,args.ProductName,args.CurrentComponent, args.DownloadedBytes, args.TotalBytes);
            DownloadProgress?.Invoke(sender,args);
        }
        
        protected virtual void OnDecompressProgress(object sender, DecompressProgressEventArgs args)
        {
            // The arguments are package name, file name, files decompressed and total files, in
            // that order.
            CurrentStatus = string.Format(LocalizableStrings.updater_decompressprogress, args.PackageName, args.FileName, args.DecompressedFiles, args.TotalFiles);
            DecompressProgress?.Invoke(sender,args);
        }
        
        protected virtual void OnUpdateDownloadFinished(object sender, UpdateEventArgs args)
        {
            CurrentStatus = LocalizableStrings.updater_downloadfinished;
            UpdateDownloadFinished?.Invoke(sender, args);
        }

        public void CancelUpdate()
        {
            // This only forwards to the manager. Step and status change only if the manager raises
            // further events.
            Manager.Cancel();
        }

        public async Task StartUpdateAsync()
        {
            // Manager.Update runs on a thread-pool thread, so the relayed events may arrive off
            // the UI thread.
            await Task.Run(()=> this.StartUpdate());
        }

        public void StartUpdate()
        {
            Manager.Update(_availablePackage);
        }
        
        public string GetPackageDescriptionText()
        {
            StringBuilder builder = new StringBuilder();

            // Version, release date and size are always written as label, colon, value.
            builder.AppendLine(LocalizableStrings.updater_version + ": " + _availablePackage.Version);
            builder.AppendLine(LocalizableStrings.updater_releasedate + ": " + _availablePackage.ReleaseDate.ToString());
            builder.AppendLine(LocalizableStrings.updater_packagesize + ": " + _availablePackage.PackageSize);

            // A section is added only when its list is non-null. An empty list still adds the
            // blank line and the heading with no entries under them.
            if (_availablePackage.Changes != null)
            {
                builder.AppendLine();
                builder.AppendLine(LocalizableStrings.updater_changes);
                foreach (string line in _availablePackage.Changes)
                {
                    builder.AppendLine(line);
                }
            }

            if (_availablePackage.BugFixes != null)
            {
                builder.AppendLine();
                builder.AppendLine(LocalizableStrings.updater_bugfixes);
                foreach (string line in _availablePackage.BugFixes)
                {
                    builder.AppendLine(line);
                }
            }

            // The setter raises a notification only when the text differs from the stored value.
            VersionDescription = builder.ToString();
            return VersionDescription;
        }

        /// <summary>
        /// The private handlers only forward, so a derived class changes behaviour by overriding
        /// the On methods.
        /// </summary>
        private void Manager_UpdateDownloadFinished(object sender, UpdateEventArgs eventArgs)
        {
            OnUpdateDownloadFinished(sender,eventArgs);
        }

        private void Manager_UpdateAction(object sender, UpdateActionEventArgs e)
        {
            OnUpdateAction(sender, e);
        }

        private void Manager_DownloadProgress(object sender, DownloadProgressEventArgs e)
        {
            OnDownloadProgress(sender, e);
        }

        private void Manager_DecompressProgress(object sender, DecompressProgressEventArgs e)
        {
            OnDecompressProgress(sender, e);
        }
    }
}
