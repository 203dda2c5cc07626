/*
 * Older path that fetches a page of primary-care consult registration parts, restricted by a
 * filter set given at construction. It names the V2 part template directly instead of asking a
 * version checker, and its attribute declares that same V2 template.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report.Filtering.Legacy
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetPartsForPrimaryCareAsync))]
    [RequiresHasDataTemplate("ConsultRegistrationPartWithFilterfieldsTemplateV2")]
    public class LegacyConsultReportPrimaryCareServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override string ResultClassId { get; } = "CONSULT_REGPART";
        private FilterSet _filter;

        public LegacyConsultReportPrimaryCareServiceCallDefinition(FilterSet filter)
        {
            _filter = filter;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The stored filter overwrites the filter in the query options right after they are
            // built and before the service call, so it is the one sent.
            var queryOptions = CreateQueryOptions(context, "ConsultRegistrationPartWithFilterfieldsTemplateV2", Views.RegistrationPartView, ServiceDataOptions.DataObject);
            queryOptions.FilterOptions = _filter;
            return await GetService(context).GetPartsForPrimaryCareAsync(queryOptions);
        }
    }
}
