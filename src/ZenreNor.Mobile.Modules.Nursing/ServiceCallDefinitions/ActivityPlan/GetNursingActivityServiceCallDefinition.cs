/*
 * Loads one nursing activity by its reference, with caching off. It uses the data template and
 * view that the shared ActivityVersioningHolder instance settles on during each call. The legacy
 * collection call reads the same holder, so both calls use the same template and view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Utilities;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    [RequiresHasOperation(typeof(INursingServiceAsync), nameof(INursingServiceAsync.GetNursingActivityAsync))]
    internal class GetNursingActivityServiceCallDefinition
        : HasObjectServiceCallDefinition<INursingServiceAsync>,
          IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _activityId;
        /// <summary>
        /// Static, so every instance shares this field; each call overwrites it from the holder
        /// before it is used.
        /// </summary>
        private static string _dataTemplate;

        public GetNursingActivityServiceCallDefinition(HiXObjectReference activityId)
        {
            _activityId = activityId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleOwner;
        protected override string ResultClassId => "VPK_ACTIV";
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.CacheOff;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // This awaited step must finish first, because DataTemplate and View are read from the
            // holder only after it completes.
            await ActivityVersioningHolder.Instance.DetermineActiveVersionAsync(VersionChecker, context);
            _dataTemplate = ActivityVersioningHolder.Instance.DataTemplate;

            var options = CreateViewOptions(context, _dataTemplate, ActivityVersioningHolder.Instance.View, ServiceDataOptions.DisplayValues);

            return await GetService(context).GetNursingActivityAsync(_activityId, options);
        }
    }
}
