/*
 * Loads the current user's consult report search history as a collection from the report service.
 * The query options carry the search-history data template and data-object options, but no view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetMySearchHistoryAsync))]
    internal class ConsultReportSearchHistoryServiceCallDefinition :
        HasCollectionServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        protected override string ResultClassId { get; } = "CONSULT_SEARCHIST";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view parameter is skipped by using a named argument, so CreateQueryOptions falls
            // back to its own default for the view.
            var queryOptions = CreateQueryOptions(
                context,
                "ConsultReportSearchHistoryDataTemplate",
                dataOptions: ServiceDataOptions.DataObject
            );
            return await GetService(context).GetMySearchHistoryAsync(queryOptions);
        }
    }
}
