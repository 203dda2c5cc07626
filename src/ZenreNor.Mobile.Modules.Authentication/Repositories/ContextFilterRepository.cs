using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Authentication.Repositories
{
    /// <summary>
    /// Repository implementation for retrieving <see cref="IContextFilter"/> information.
    /// </summary>
    /// <seealso cref="IContextFilterRepository" />
    /// <seealso cref="Repository" />
    internal class ContextFilterRepository : Repository, IContextFilterRepository
    {
        /// <summary>
        /// Gets a servicecaller that retrieves the <see cref="IContextFilterRole"/> for the current employee.
        /// </summary>
        /// <returns>The servicecaller</returns>
        public async Task<IServiceCaller<IEnumerable<IContextFilterRole>>> GetMyContextFilterRolesServiceCaller()
        {
            // The method is async but awaits nothing, so the task is already complete; the caller
            // still performs the fetch only when executed, mapping each item to a
            // ContextFilterRole.
            return Factory.CreateCollectionServiceCaller<IContextFilterRole, ContextFilterRole>(new GetMyContextFilterRolesServiceCallDefinition());
        }

        /// <summary>
        /// Gets a servicecaller that retrieves the <see cref="IContextFilter"/> for a specific <see cref="IContextFilterRole"/> for the current employee.
        /// </summary>
        /// <param name="contextFilterRoleId">The context filter role id.</param>
        /// <returns>The servicecaller</returns>
        public async Task<IServiceCaller<IContextFilter>> GetMyContextFilterForContextFilterRoleServiceCaller(string contextFilterRoleId)
        {
            // Completes synchronously like the roles call; the role id is passed unchanged to the
            // call definition and a single ContextFilter is built from the response.
            return Factory.CreateObjectServiceCaller<IContextFilter, ContextFilter>(new GetMyContextFilterForContextFilterRoleServiceCallDefinition(contextFilterRoleId));
        }
    }
}
