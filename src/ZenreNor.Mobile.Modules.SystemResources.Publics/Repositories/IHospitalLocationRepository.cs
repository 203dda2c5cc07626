/*
 * Repository contract that hands out a service caller yielding hospital locations.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories
{
    public interface IHospitalLocationRepository : IRepository
    {
        /// <summary>
        /// Omitting viewName passes null as the view name.
        /// </summary>
        IServiceCaller<IEnumerable<IHospitalLocation>> GetHospitalLocationsServiceCaller(string viewName = null);
    }
}
