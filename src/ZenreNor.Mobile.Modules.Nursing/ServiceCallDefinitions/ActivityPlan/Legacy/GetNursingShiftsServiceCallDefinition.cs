/*
 * Fetches nursing shifts through the configuration service's older GetNursingShiftsAsync
 * operation. It builds the same options as the filter shifts call, naming NursingShiftDataTemplate
 * and NursingShiftsView, and returns the collection unchanged.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan.Legacy
{
    [RequiresHasOperation(typeof(INursingConfigurationServiceAsync), nameof(INursingConfigurationServiceAsync.GetNursingShiftsAsync))]
    public class GetNursingShiftsServiceCallDefinition
        : HasCollectionServiceCallDefinition<INursingConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleOwner;
        protected override string ResultClassId => "VPK_DIENST";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the filter shifts class, this class carries no data-template requirement
            // attribute, though its options name the same template.
            var options = CreateQueryOptions(context, "NursingShiftDataTemplate", Views.NursingShiftsView, ServiceDataOptions.DisplayValues);

            return await GetService(context).GetNursingShiftsAsync(options);
        }
    }
}
