using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.Authorization
{
    public static class ExternAuthHelper
    {
        public static PrincipalContext CreateContext(ExternAuthSettings settings)
        {
            throw new NotImplementedException();
        }

        public static List<string> GetAllGroups(PrincipalContext context)
        {
            throw new NotImplementedException();
        }

        public static List<ExternalGroupItem> GetAllGroupItems(PrincipalContext context)
        {
            throw new NotImplementedException();
        }
    }
}
