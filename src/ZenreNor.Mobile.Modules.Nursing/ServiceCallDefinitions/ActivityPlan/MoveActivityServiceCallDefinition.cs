/*
 * Moves a collection of activities to a new date through the activity-plan service, with caching
 * off, and returns the collection the service sends back. The constructor stores the activity
 * collection and target date, and ExecuteCallAsync passes them with query options built for the
 * activity view.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    [RequiresHasOperation(typeof(IActivityPlanServiceAsync), nameof(IActivityPlanServiceAsync.MoveActivitiesAsync))]
    public class MoveActivityServiceCallDefinition
        : HasCollectionServiceCallDefinition<IActivityPlanServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXCollectionReference _activitiesToMove;
        private readonly DateTime _toDate;

        public MoveActivityServiceCallDefinition(HiXCollectionReference activitiesToMove, DateTime toDate)
        {
            _activitiesToMove = activitiesToMove;
            _toDate = toDate;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleOwner;
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.CacheOff;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The v5 template is named directly, whereas the patient activities call checks first
            // whether v5 or v4 exists.
            var options = CreateQueryOptions(context, "ActivityDataTemplate_v5", Views.NursingActivitiesV2, ServiceDataOptions.DisplayValues);

            // The target date is sent exactly as given to the constructor.
            return await GetService(context).MoveActivitiesAsync(_activitiesToMove, _toDate, options);
        }
    }
}
