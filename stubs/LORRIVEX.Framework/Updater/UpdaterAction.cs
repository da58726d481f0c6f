namespace LORRIVEX.Framework.Updater
{
    /// <summary>
    /// The steps of an update.
    /// </summary>
    public enum UpdaterAction
    {
        DownloadStarting,
        DownloadFinished,
        DecompressStarting,
        DecompressFinished,
        UpdateFinished
    }
}
