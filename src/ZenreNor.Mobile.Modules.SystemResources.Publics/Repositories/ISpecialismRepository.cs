/*
 * Repository contract for fetching specialisms through a service caller.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories
{
    /// <summary>
    /// Callers may pass a view name or leave it null by default.
    /// </summary>
    public interface ISpecialismRepository : IRepository
    {
        /// <summary>
        /// Get a serviceCaller for specialisms.
        /// </summary>
        IServiceCaller<IEnumerable<ISpecialism>> GetSpecialismsServiceCaller(string viewName = null);
    }
}
