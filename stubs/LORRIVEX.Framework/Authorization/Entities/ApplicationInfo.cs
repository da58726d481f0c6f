namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// The application a permission belongs to.
    /// </summary>
    public class ApplicationInfo
    {
        public short ApplicationId { get; set; }
    }
}
