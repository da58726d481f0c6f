using System;

namespace LORRIVEX.Framework.ApplicationContext
{
    /// <summary>
    /// What the application tells about its version; the application hands it in.
    /// </summary>
    public interface IApplicationContext
    {
        string CurrentVersion { get; }

        DateTime ReleaseDate { get; }

        DateTime VersionExpiration { get; }

        Milestones CurrentMilestone { get; }
    }
}
