using System;
using System.IO;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers
{
    /// <summary>
    /// A file for which the view should open a tab, with its pattern type.
    /// </summary>
    public class AddDocumentEventArgs : EventArgs
    {
        public AddDocumentEventArgs(FileInfo file, string patternType)
        {
            File = file;
            PatternType = patternType;
        }

        public FileInfo File { get; private set; }

        public string PatternType { get; private set; }
    }
}
