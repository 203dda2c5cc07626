/*
 * Asks the activity-plan service whether the current user may move activities and returns its
 * boolean answer. No arguments or options are sent.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    [RequiresHasOperation(typeof(IActivityPlanServiceAsync), nameof(IActivityPlanServiceAsync.IsUserAllowedToMoveActivitiesAsync))]
    public class IsUserAllowedToMoveActivitiesServiceCallDefinition
        : HasServiceCallDefinition<IActivityPlanServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// It overrides no ResultClassId, unlike CanAddActivityServiceCallDefinition, so whatever
        /// value the base class supplies is used.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleOwner;

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).IsUserAllowedToMoveActivitiesAsync();
        }
    }
}
