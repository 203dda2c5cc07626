/*
 * Fetches the goal report questionnaire definition for a patient from the goal report
 * configuration service. The class is read-only at Patient level and implements ISupportsCache.
 * Its ExecuteCallAsync returns the service task directly.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.GoalReports
{
    [RequiresHasOperation(typeof(IGoalReportConfigurationServiceAsync), nameof(IGoalReportConfigurationServiceAsync.GetGoalReportForPatientQuestionnaireAsync))]
    public class GetGoalReportForPatientQuestionnaireServiceCallDefinition
        : HasObjectServiceCallDefinition<IGoalReportConfigurationServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// An expression-bodied property, so every read returns null.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        protected override string ResultClassId => "VRLIJST_LIJSTDEF";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadOnly;

        /// <summary>
        /// Not marked async: the options are built synchronously and the service task is returned
        /// without awaiting. An exception thrown while building the options therefore escapes
        /// directly, while failures inside the task surface when the caller awaits it.
        /// </summary>
        protected override System.Threading.Tasks.Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, null, null, ServiceDataOptions.DisplayValues);
            return GetService(context).GetGoalReportForPatientQuestionnaireAsync(options);
        }
    }
}
