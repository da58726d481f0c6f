using System;
using System.Collections.Generic;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers
{
    /// <summary>
    /// The entries that were appended to the file open under a tab.
    /// </summary>
    public class DocumentChangedEventArgs : EventArgs
    {
        public DocumentChangedEventArgs(string tabPageIdentifier, List<LogEntry> entries)
        {
            TabPageIdentifier = tabPageIdentifier;
            Entries = entries;
        }

        public string TabPageIdentifier { get; private set; }

        public List<LogEntry> Entries { get; private set; }
    }
}
