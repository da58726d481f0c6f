using System;

namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// Access rights on a permission: the ENABLE_ flags, and the levels that each hold the flags of
    /// the levels before them.
    /// </summary>
    [Flags]
    public enum AccessControl
    {
        None = 0,
        ENABLE_ACCESS = 1,
        ENABLE_MODIFY = 2,
        ENABLE_CREATE = 4,
        ENABLE_DELETE = 8,
        Access = ENABLE_ACCESS,
        Modify = Access | ENABLE_MODIFY,
        Create = Modify | ENABLE_CREATE,
        Delete = Create | ENABLE_DELETE
    }
}
