using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using LORRIVEX.Framework.Authorization.Entities;

namespace LORRIVEX.Framework.Authorization
{
    /// <summary>
    /// Reaches the directory that external authentication uses.
    /// </summary>
    public static class ExternAuthHelper
    {
        /// <summary>
        /// A context for the domain or the machine, or null while external authentication is off.
        /// </summary>
        public static PrincipalContext CreateContext(ExternAuthSettings settings)
        {
            if (!settings.Enabled)
            {
                return null;
            }
            return settings.SelectedAuthenticationType == ExternAuthSettings.AuthenticationType.ActiveDirectory
                ? new PrincipalContext(ContextType.Domain, settings.Domain)
                : new PrincipalContext(ContextType.Machine);
        }

        /// <summary>
        /// The names of the context's groups; none without a context.
        /// </summary>
        public static List<string> GetAllGroups(PrincipalContext context)
        {
            return GetAllGroupItems(context).Select(g => g.Name).ToList();
        }

        public static List<ExternalGroupItem> GetAllGroupItems(PrincipalContext context)
        {
            var groups = new List<ExternalGroupItem>();
            if (context != null)
            {
                using (var searcher = new PrincipalSearcher(new GroupPrincipal(context)))
                {
                    foreach (Principal group in searcher.FindAll())
                    {
                        groups.Add(new ExternalGroupItem { Name = group.Name });
                    }
                }
            }
            return groups;
        }
    }
}
