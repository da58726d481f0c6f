using System;

namespace LORRIVEX.Framework.Updater
{
    public delegate void UpdateActionEventHandler(object sender, UpdateActionEventArgs e);

    public delegate void DownloadProgressEventHandler(object sender, DownloadProgressEventArgs e);

    public delegate void DecompressProgressEventHandler(object sender, DecompressProgressEventArgs e);

    public delegate void UpdateDownloadFinishedEventHandler(object sender, UpdateEventArgs e);

    public class UpdateEventArgs : EventArgs
    {
        public PackageInformation Package { get; set; }
    }

    public class UpdateActionEventArgs : UpdateEventArgs
    {
        public UpdaterAction Action { get; set; }
    }

    public class DownloadProgressEventArgs : UpdateEventArgs
    {
        public string ProductName { get; set; }

        public string CurrentComponent { get; set; }

        public long DownloadedBytes { get; set; }

        public long TotalBytes { get; set; }
    }

    public class DecompressProgressEventArgs : UpdateEventArgs
    {
        public string PackageName { get; set; }

        public string FileName { get; set; }

        public int DecompressedFiles { get; set; }

        public int TotalFiles { get; set; }
    }
}
