/*
 * Fetches a page of primary-care consult registration parts that match a search text within a set
 * of episodes, narrowed by a filter set. All three inputs are fixed at construction. Each call
 * builds query options with the V2 part template and registration-part view, sets the filter on
 * them, and sends the text, the episode references and the options to the report service in that
 * order.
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
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetPartsForPrimaryCareForSearchTextAndEpisodesAsync))]
    public class GetPartsForPrimaryCareServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        private readonly string _searchText;
        private HiXCollectionReference _episodeIds;
        private FilterSet _filter;

        public GetPartsForPrimaryCareServiceCallDefinition(string searchText, HiXCollectionReference episodeIds, FilterSet filter)
        {
            _searchText = searchText;
            _episodeIds = episodeIds;
            _filter = filter;
        }

        protected override string ResultClassId { get; } = "CONSULT_REGPART";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "ConsultRegistrationPartWithFilterfieldsTemplateV2", Views.RegistrationPartView, ServiceDataOptions.DataObject);
            // The filter travels inside the query options, while the search text and episode ids
            // go to the service as separate arguments.
            queryOptions.FilterOptions = _filter;

            return await GetService(context).GetPartsForPrimaryCareForSearchTextAndEpisodesAsync(
                _searchText,
                _episodeIds,
                queryOptions
            );
        }
    }
}
