/*
 * Tracks one log file shown in a tab, holding its parsed entries, line count and pattern type, and
 * watches the file for writes. The watcher starts disabled; once EnableWatcher(true) is called,
 * each last-write change on disk raises FileChanged to subscribers.
 */
using System;
using System.Collections.Generic;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Parsers;
using System.IO;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities
{
    public class OpenedFile : IDisposable
    {
        private FileSystemWatcher _watcher;
        private bool _disposed;

        internal FileInfo File { get; private set; }
        internal string TabPageIdentifier { get; private set; }

        internal int CurrentLines { get; set; }
        internal List<LogEntry> Entries { get; set; }

        internal string PatternType { get; set; }

        public OpenedFile(string tabPageIdentifier, FileInfo file)
        {
            this.File = file;
            this.TabPageIdentifier = tabPageIdentifier;

            // Watches the file's directory with a filter equal to the file name, so writes to
            // other files there raise nothing.
            _watcher = new FileSystemWatcher(Path.GetDirectoryName(file.FullName), file.Name);
            _watcher.NotifyFilter = NotifyFilters.LastWrite;
            _watcher.Changed += Watcher_Changed;
            _watcher.EnableRaisingEvents = false;

        }

        void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            OnFileChanged();
        }

        internal void EnableWatcher(bool enable)
        {
            if (_watcher != null)
            {
                _watcher.EnableRaisingEvents = enable;
            }
        }

        internal event EventHandler FileChanged;


        protected virtual void OnFileChanged()
        {
            if (FileChanged != null)
            {
                // The sender is this OpenedFile and the event args are null, so handlers must not
                // read them.
                FileChanged(this, null);
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }

        private void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                // Only the public Dispose passes true, so the watcher is released on that path and
                // then stops raising FileChanged.
                if (disposing)
                {
                    // Free other state (managed objects). 
                    if (this._watcher != null)
                    {
                        this._watcher.Dispose();
                    }
                }
            }
        }
    }
}
