/*
 * Searches secondary-care consult registration parts for a text and returns a page of results. It
 * takes the search text and filter set at construction. On each call it builds query options with
 * the V2 part template and registration-part view, sets the filter on them, and hands the text and
 * options to the report service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetPartsForSecondaryCareForSearchTermAsync))]
    public class SearchInConsultReportForSecondaryCareServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        protected override string ResultClassId { get; } = "CONSULT_REGPART";
        
        private readonly string _searchedText;
        private FilterSet _filter;

        public SearchInConsultReportForSecondaryCareServiceCallDefinition(string searchedText, FilterSet filter)
        {
            _searchedText = searchedText;
            _filter = filter;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "ConsultRegistrationPartWithFilterfieldsTemplateV2", Views.RegistrationPartView, ServiceDataOptions.DataObject);
            queryOptions.FilterOptions = _filter;
            // Unlike the plain secondary-care parts call, this one uses the V2 template directly
            // without a version check, and its attribute declares no data template.
            return await GetService(context).GetPartsForSecondaryCareForSearchTermAsync(_searchedText, queryOptions);
        }
    }
}
