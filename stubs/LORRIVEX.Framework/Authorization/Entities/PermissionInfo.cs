namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// A permission that an application offers, with the access a new role gets on it.
    /// </summary>
    public class PermissionInfo
    {
        public ApplicationInfo Application { get; set; }

        public int PermissionId { get; set; }

        /// <summary>
        /// Unique over all applications: the application id in the high half, the permission id in
        /// the low half.
        /// </summary>
        public int UniquePermissionId
        {
            get { return (Application.ApplicationId << 16) | (PermissionId & 0xFFFF); }
        }

        public AccessControl DefaultAccessLevel { get; set; }
    }
}
