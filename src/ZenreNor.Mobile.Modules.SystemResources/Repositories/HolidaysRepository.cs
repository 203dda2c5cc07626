/*
 * Hands out callers that fetch holiday collections. Each method builds a new service call
 * definition and passes it to Factory.CreateCollectionServiceCaller, typed so that results are
 * built as Holidays models but exposed only as IHolidays. The two methods differ only in which
 * definition class they use.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.ServiceCallDefinitions;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.SystemResources.Repositories
{
	/// <summary>
	/// The Holidays Repository
	/// </summary>
	public class HolidaysRepository : Repository, IHolidaysRepository
	{
		/// <inheritdoc />
		public IServiceCaller<IEnumerable<IHolidays>> GetHolidaysServiceCaller()
		{
			GetHolidaysServiceCallDefinition serviceCallDefinition = new GetHolidaysServiceCallDefinition();
			// Holidays is the concrete model type built for each returned item, while callers see
			// only the IHolidays interface.
			return Factory.CreateCollectionServiceCaller<IHolidays, Holidays>(serviceCallDefinition);
		}

		/// <inheritdoc />
		public IServiceCaller<IEnumerable<IHolidays>> GetHolidaysWithoutCachingServiceCaller()
		{
			GetHolidaysWithoutCachingServiceCallDefinition serviceCallDefinition = new GetHolidaysWithoutCachingServiceCallDefinition();
			return Factory.CreateCollectionServiceCaller<IHolidays, Holidays>(serviceCallDefinition);
		}
	}
}
