namespace LORRIVEX.Framework.Updater
{
    /// <summary>
    /// Finds, downloads and installs updates.
    /// </summary>
    public interface IUpdaterManager
    {
        event UpdateActionEventHandler UpdateAction;

        event DownloadProgressEventHandler DownloadProgress;

        event DecompressProgressEventHandler DecompressProgress;

        event UpdateDownloadFinishedEventHandler UpdateDownloadFinished;

        CheckForUpdatesResult CheckForUpdates();

        void Update(PackageInformation package);

        void Cancel();
    }
}
