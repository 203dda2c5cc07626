using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.OR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition for gettings the operating room locations.
    /// </summary>
    [RequiresHasOperation(typeof(IOperationRoomServiceAsync), "GetOperatingRoomLocationsAsync")]
    public class GetOperatingRoomLocationsServiceCallDefinition : HasCollectionServiceCallDefinition<IOperationRoomServiceAsync>
    {
        /// <inherit/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.UserLocation;

        /// <inherit/>
        protected override string ResultClassId => "CSZISLIB_LOCATION";

        /// <summary>
        /// Retrieves operating room locations.
        /// </summary>
        /// <param name="context">Communicates information about the call to Hix.</param>
        /// <returns>A list of operating room locations.</returns>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view name selects which fields the service returns for each location. Changing
            // it changes the shape of the returned collection.
            var queryOptions = CreateQueryOptions(context, viewName: ORConstants.Views.OperatingRoomLocationView);
            // The query options carry the context-based settings built above, so they must be
            // created before this call.
            return await GetService(context).GetOperatingRoomLocationsAsync(queryOptions);
        }
    }
}
