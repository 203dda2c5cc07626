/*
 * Fetches the current user's nursing activity views from the nursing service as a collection. The
 * call takes no identifiers; the only input is the query options built from the context. Its level
 * is Patient.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    [RequiresHasOperation(typeof(INursingServiceAsync), nameof(INursingServiceAsync.GetMyNursingActivityViewsAsync))]
    public class GetMyNursingActivityViewsServiceCallDefinition
        : HasCollectionServiceCallDefinition<INursingServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;
        protected override string ResultClassId => "VPK_CAVIEW";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Query options name no data template or view, unlike the single-view call, which
            // names both; only display values are requested.
            ServiceQueryOptions options = CreateQueryOptions(context, null, null, ServiceDataOptions.DisplayValues);

            return await GetService(context).GetMyNursingActivityViewsAsync(options);
        }
    }
}
