using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.ServiceCallDefinitions;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.SystemResources.Repositories
{
	/// <summary>
	/// The HospitalLocationRepository
	/// </summary>
	public class HospitalLocationRepository : Repository, IHospitalLocationRepository
	{
		/// <summary>
		/// A service caller that retrieves available hospital locations
		/// </summary>
		/// <param name="viewName">The view on hospital locations to retrieve from HiX</param>
		/// <returns>A service caller that retrieves available hospital locations</returns>
		public IServiceCaller<IEnumerable<IHospitalLocation>> GetHospitalLocationsServiceCaller(string viewName = null)
		{
			GetHospitalLocationsServiceCallDefinition serviceCallDefinition = new GetHospitalLocationsServiceCallDefinition(viewName);
			return Factory.CreateCollectionServiceCaller<IHospitalLocation, HospitalLocation>(serviceCallDefinition);
		}
	}
}
