namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// The access a user has on a permission, over the one of the user's role.
    /// </summary>
    public class UserPermission
    {
        public int ReferredPermissionId { get; set; }

        public AccessControl AccessLevel { get; set; }
    }
}
