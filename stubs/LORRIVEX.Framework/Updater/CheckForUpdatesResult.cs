namespace LORRIVEX.Framework.Updater
{
    /// <summary>
    /// Whether an update is available, and which.
    /// </summary>
    public class CheckForUpdatesResult
    {
        public bool UpdateAvailable { get; set; }

        public PackageInformation PackageInformation { get; set; }
    }
}
