using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.ServiceCallDefinitions;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.SystemResources.Repositories
{
	/// <summary>
	/// The SpecialismRepository
	/// </summary>
	public class SpecialismRepository : Repository, ISpecialismRepository
	{
		/// <summary>
		/// A service caller that retrieves a specialism based on the specified view name
		/// </summary>
		/// <param name="viewName">The name of the view to retrieve the specialism from, which is the meaning of the stored value</param>
		/// <returns>A service caller that retrieves a specialism</returns>
		public IServiceCaller<IEnumerable<ISpecialism>> GetSpecialismsServiceCaller(string viewName = null)
		{
			GetSpecialismsServiceCallDefinition serviceCallDefinition = new GetSpecialismsServiceCallDefinition(viewName);
			return Factory.CreateCollectionServiceCaller<ISpecialism, Specialism>(serviceCallDefinition);
		}
	}
}
