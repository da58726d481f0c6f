namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// The access a role has on a permission.
    /// </summary>
    public class RolePermission
    {
        public int ReferredPermissionId { get; set; }

        public AccessControl AccessLevel { get; set; }
    }
}
