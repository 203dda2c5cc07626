using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.SystemResources.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition to get the FEESTDAG (Holiday)
    /// </summary>
    [RequiresHasOperation(typeof(IMasterDataServiceAsync), "GetHolidaysAsync")]
    public class GetHolidaysServiceCallDefinition : HasCollectionServiceCallDefinition<IMasterDataServiceAsync>
    {
        /// <summary>
        /// Gets a value indicating whether the result has to be cached or not. 
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Values;

        /// <summary>
        /// The class identifier of the returning XML
        /// </summary>
        protected override string ResultClassId { get; } = "CSZISLIB_FEESTDAG";

        /// <summary>
        /// Executes the service call for this definition with specified parameters.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>A call result object containing the exchange collection.</returns>
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Holidays are requested with no data template and no view, so the service returns its
            // full shape. Value sets are included.
            ServiceQueryOptions options = CreateQueryOptions(context, null, null, ServiceDataOptions.IncludeValueSets);
            // The returned task is passed straight through, so a service failure surfaces to the
            // caller of this definition.
            return GetService(context).GetHolidaysAsync(options);
        }
    }
}
