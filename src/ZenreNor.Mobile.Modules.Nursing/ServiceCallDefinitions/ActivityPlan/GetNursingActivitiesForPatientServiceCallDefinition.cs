/*
 * Loads the nursing activities for one patient over a date range from the activity-plan service as
 * a paged collection with caching off. The call can filter by view and shift, group by category
 * and hide completed activities. Before each call it picks the newest activity data template the
 * version checker reports, v5 and then v4, and sends it with the NursingActivitiesV2 view.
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
    [RequiresHasOperation(typeof(IActivityPlanServiceAsync), nameof(IActivityPlanServiceAsync.GetNursingActivitiesForPatientAsync))]
    public class GetNursingActivitiesForPatientServiceCallDefinition
        : HasPagedCollectionServiceCallDefinition<IActivityPlanServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _selectedViewId;
        private readonly HiXObjectReference _shiftId;
        private readonly bool _groupByCategory;
        private readonly bool _hideCompletedActivities;
        private readonly DateTime _startDateTime;
        private readonly DateTime _endDateTime;

        /// <summary>
        /// With this constructor every field keeps its default: both references null, both flags
        /// false, and both dates DateTime.MinValue.
        /// </summary>
        public GetNursingActivitiesForPatientServiceCallDefinition()
        {
        }

        public GetNursingActivitiesForPatientServiceCallDefinition(
            HiXObjectReference selectedViewId,
            HiXObjectReference shiftId,
            bool groupByCategory,
            bool hideCompletedActivities,
            DateTime startDate,
            DateTime endDate)
        {
            _selectedViewId = selectedViewId;
            _shiftId = shiftId;
            _groupByCategory = groupByCategory;
            _hideCompletedActivities = hideCompletedActivities;
            _startDateTime = startDate;
            _endDateTime = endDate;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleOwner;
        protected override string ResultClassId => "VPK_ACTIV";
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.CacheOff;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Stays null when neither template exists, so the options are then built with no data
            // template.
            string dataTemplate = null;
            // The checks run in order and stop at the first hit. If v5 exists, the v4 check is
            // skipped. If only v4 exists, the first check returns false, the second returns true,
            // and v4 is used.
            if (await VersionChecker.DataTemplatesExistsAsync(new string[] { "ActivityDataTemplate_v5" }))
            {
                dataTemplate = "ActivityDataTemplate_v5";
            }
            else if (await VersionChecker.DataTemplatesExistsAsync(new string[] { "ActivityDataTemplate_v4" }))
            {
                dataTemplate = "ActivityDataTemplate_v4";
            }

            // The view is always NursingActivitiesV2, whichever template was chosen.
            var options = CreateQueryOptions(context, dataTemplate, Views.NursingActivitiesV2, ServiceDataOptions.DisplayValues);

            // The arguments are passed in the order the constructor received them, with the start
            // and end dates unchanged.
            return await GetService(context).
                GetNursingActivitiesForPatientAsync(_selectedViewId, _shiftId, _groupByCategory, _hideCompletedActivities, _startDateTime, _endDateTime, options);
        }
    }
}
