/*
 * Loads a patient's nursing activities for a date range through the nursing service's older
 * GetNursingActivitiesForPatientAsync operation, with caching off. It takes only a view and two
 * dates; the paged activity-plan call also takes a shift, grouping and completion filters. The
 * template and view come from the shared ActivityVersioningHolder instance, which it asks to
 * determine the active version before each call.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Utilities;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan.Legacy
{
    [RequiresHasOperation(typeof(INursingServiceAsync), nameof(INursingServiceAsync.GetNursingActivitiesForPatientAsync))]
    public class NursingActivitiesForPatientServiceCallDefinition
        : HasCollectionServiceCallDefinition<INursingServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _selectedView;
        private DateTime _startDateTime;
        private DateTime _endDateTime;
        /// <summary>
        /// Unlike the static field in the single-activity call, this is a per-instance field,
        /// overwritten on each call.
        /// </summary>
        private string _dataTemplate;

        public NursingActivitiesForPatientServiceCallDefinition(
            HiXObjectReference selectedView,
            DateTime startDate,
            DateTime endDate)
        {
            _selectedView = selectedView;
            _startDateTime = startDate;
            _endDateTime = endDate;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleOwner;
        protected override string ResultClassId => "VPK_ACTIV";
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.CacheOff;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // This must be awaited before DataTemplate and View are read, so both come from the
            // completed determination.
            await ActivityVersioningHolder.Instance.DetermineActiveVersionAsync(VersionChecker, context);
            _dataTemplate = ActivityVersioningHolder.Instance.DataTemplate;

            var options = CreateQueryOptions(context, _dataTemplate, ActivityVersioningHolder.Instance.View, ServiceDataOptions.DisplayValues);

            // The dates are passed unchanged; the legacy operation takes no shift, grouping or
            // completion arguments.
            return await GetService(context).GetNursingActivitiesForPatientAsync(_selectedView, _startDateTime, _endDateTime, options);
        }
    }
}
