using System.Collections.Generic;

using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;

using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories
{
    /// <summary>
    /// This repository contains all the repository functions regarding a physician.
    /// </summary>
    public interface IPhysicianRepository : IRepository
    {
        /// <summary>
        /// Gets all the affiliated physicians for a specialism
        /// </summary>
        /// <param name="specialismId">The specialism id for which to get the physicians</param>
        /// <returns>An awaitable task for a service caller that gets all the physicians</returns>
        Task<IServiceCaller<IEnumerable<IPhysician>>> GetPhysiciansForSpecialismServiceCallerAsync(HiXObjectReference specialismId);
    }
}
