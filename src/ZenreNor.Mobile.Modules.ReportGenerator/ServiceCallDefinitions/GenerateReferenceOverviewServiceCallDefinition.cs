/*
 * Builds a paged report-service call that asks for an overview of one fixed reference, made of the
 * class id "MAPPING_ENVVAR" and the variable id "REFOVZ". The call uses the "AnswerForReference"
 * data template and the application's Reference view. An optional filter set given at construction
 * replaces the default filter options.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions
{
    internal class GenerateReferenceOverviewServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IReportServiceAsync>
    {
        /// <summary>
        /// Computed once for the type by appending "Reference" to the application view folder.
        /// </summary>
        private static readonly string PatientReferenceView = ApplicationInfo.ApplicationViewFolder + "Reference";

        private const string ClassId_EnvironmentVariable = "MAPPING_ENVVAR";
        private const string VariableId_Reference = "REFOVZ";

        private readonly FilterSet _filters;

        public GenerateReferenceOverviewServiceCallDefinition(FilterSet filters)
        {
            _filters = filters;
        }

        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.Reference;
        /// <summary>
        /// Has no setter or initializer, so it stays null.
        /// </summary>
        protected override string ResultClassId { get; }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "AnswerForReference", PatientReferenceView);
            // With a null filter set, the query options keep whatever filters CreateQueryOptions
            // put in them.
            if (_filters != null)
            {
                queryOptions.FilterOptions = _filters;
            }

            var referenceObjectReference = new HiXObjectReference(ClassId_EnvironmentVariable, VariableId_Reference);
            // The null argument and the empty dictionary mean no post-value filter is sent.
            return await GetService(context).GenerateOverviewForReferenceAsync(referenceObjectReference, null, new Dictionary<string, PostValue>(), queryOptions);
        }
    }
}
