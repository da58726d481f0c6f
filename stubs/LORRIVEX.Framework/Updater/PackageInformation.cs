using System;
using System.Collections.Generic;

namespace LORRIVEX.Framework.Updater
{
    /// <summary>
    /// An update package: its version, what it changes, and where its zip is.
    /// </summary>
    public class PackageInformation
    {
        public string Version { get; set; }

        public DateTime ReleaseDate { get; set; }

        public long PackageSize { get; set; }

        public List<string> Changes { get; set; }

        public List<string> BugFixes { get; set; }

        public string PackagePath { get; set; }
    }
}
