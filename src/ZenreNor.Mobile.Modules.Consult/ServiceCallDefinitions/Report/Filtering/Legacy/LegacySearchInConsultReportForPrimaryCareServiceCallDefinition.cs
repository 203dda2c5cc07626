/*
 * Older path that searches primary-care consult registration parts for a text and returns a page
 * of results. The search text and filter set are fixed at construction. Each call builds query
 * options with the V2 part template and registration-part view, attaches the filter, and passes
 * the text alongside the options to the report service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report.Filtering.Legacy
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetPartsForPrimaryCareForSearchTermAsync))]
    public class LegacySearchInConsultReportForPrimaryCareServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        protected override string ResultClassId { get; } = "CONSULT_REGPART";

        private readonly string _searchedText;
        private FilterSet _filter;

        public LegacySearchInConsultReportForPrimaryCareServiceCallDefinition(string searchedText, FilterSet filter)
        {
            _searchedText = searchedText;
            _filter = filter;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "ConsultRegistrationPartWithFilterfieldsTemplateV2", Views.RegistrationPartView, ServiceDataOptions.DataObject);
            queryOptions.FilterOptions = _filter;
            // The search text is sent exactly as given, including null or empty values; nothing
            // here trims or checks it.
            return await GetService(context).GetPartsForPrimaryCareForSearchTermAsync(_searchedText, queryOptions);
        }
    }
}
