/*
 * Fetches a goal report questionnaire definition from the goal report configuration service. It
 * has the same level, result class, read-only access and cache support as the patient
 * questionnaire call, and differs only in the service operation it invokes.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.GoalReports
{
    [RequiresHasOperation(typeof(IGoalReportConfigurationServiceAsync), nameof(IGoalReportConfigurationServiceAsync.GetGoalReportQuestionnaireAsync))]
    public class GetGoalReportQuestionnaireServiceCallDefinition
        : HasObjectServiceCallDefinition<IGoalReportConfigurationServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// Expression-bodied, so every read of this property returns null.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        protected override string ResultClassId => "VRLIJST_LIJSTDEF";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadOnly;

        /// <summary>
        /// Returns the service task directly instead of awaiting it, so a failure in the service
        /// call reaches the caller only when the caller awaits the task.
        /// </summary>
        protected override System.Threading.Tasks.Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, null, null, ServiceDataOptions.DisplayValues);
            return GetService(context).GetGoalReportQuestionnaireAsync(options);
        }
    }
}
