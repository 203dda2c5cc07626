/*
 * Loads one activity view by its reference from the nursing service. It uses the
 * MyActivityViewsDataTemplate_v2 template and the MyActivityViewsView view, and passes the
 * device's current local time. The template name is fixed, so no version check runs first.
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
    [RequiresHasOperation(typeof(INursingServiceAsync), nameof(INursingServiceAsync.GetNursingActivityViewAsync))]
    internal class GetNursingActivityViewServiceCallDefinition : HasObjectServiceCallDefinition<INursingServiceAsync>,
                                                                 IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _activityViewId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;
        protected override string ResultClassId => "VPK_CAVIEW";

        public GetNursingActivityViewServiceCallDefinition(HiXObjectReference activityViewId)
        {
            _activityViewId = activityViewId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the views-list call, which passes no template or view, this call names both.
            var options = CreateViewOptions(context, "MyActivityViewsDataTemplate_v2", Views.MyActivityViewsView, ServiceDataOptions.DisplayValues);

            // DateTime.Now is read when the call runs, not when the definition is built, so a
            // definition built earlier and run later sends the later time.
            return await GetService(context).GetNursingActivityViewAsync(_activityViewId, DateTime.Now, options);
        }
    }
}
