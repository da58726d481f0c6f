/*
 * The release stages an application context reports.
 */
namespace LORRIVEX.Framework.ApplicationContext
{
    public enum Milestones
    {
        Alpha,
        Beta,
        ReleaseCandidate,
        Release
    }
}
