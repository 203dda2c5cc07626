using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions
{
    /// <summary>
    /// Asks the report service for the questionnaire types the patient's reference overview can be filtered on.
    /// </summary>
    [RequiresHasOperation(typeof(IReportServiceAsync), nameof(IReportServiceAsync.GetQuestionnaireTypesFilterDataForReferenceAsync))]
    internal class GetQuestionnaireTypesFilterDataForReferenceServiceCallDefinition : HasCollectionServiceCallDefinition<IReportServiceAsync>
    {
        private const string ClassId_EnvironmentVariable = "MAPPING_ENVVAR";
        private const string VariableId_Reference = "REFOVZ";

        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.Patient;
        protected override string ResultClassId { get; } = "VRLIJST_TYPES";

        /// <summary>
        /// Uses the same reference variable as the overview, so the lookups belong to that overview.
        /// </summary>
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var referenceObjectReference = new HiXObjectReference(ClassId_EnvironmentVariable, VariableId_Reference);
            return GetService(context).GetQuestionnaireTypesFilterDataForReferenceAsync(referenceObjectReference, CreateQueryOptions(context));
        }
    }
}
