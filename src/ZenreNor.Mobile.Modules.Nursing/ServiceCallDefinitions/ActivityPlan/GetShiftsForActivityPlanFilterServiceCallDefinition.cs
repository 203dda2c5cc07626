/*
 * Fetches the nursing shifts shown in the activity-plan filter from the configuration service. The
 * class requires the NursingShiftDataTemplate data template, and the query options name that
 * template and the NursingShiftsView view. The collection comes back unchanged.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    [RequiresHasOperation(typeof(INursingConfigurationServiceAsync), nameof(INursingConfigurationServiceAsync.GetShiftsForActivityPlanFilterAsync))]
    [RequiresHasDataTemplate("NursingShiftDataTemplate")]
    public class GetShiftsForActivityPlanFilterServiceCallDefinition
        : HasCollectionServiceCallDefinition<INursingConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleOwner;
        protected override string ResultClassId => "VPK_DIENST";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // These options are the same as those of the legacy GetNursingShiftsAsync call; only
            // the service operation differs.
            var options = CreateQueryOptions(context, "NursingShiftDataTemplate", Views.NursingShiftsView, ServiceDataOptions.DisplayValues);

            return await GetService(context).GetShiftsForActivityPlanFilterAsync(options);
        }
    }
}
