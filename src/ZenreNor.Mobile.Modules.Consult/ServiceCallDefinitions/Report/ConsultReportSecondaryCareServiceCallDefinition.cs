/*
 * Fetches a page of consult registration parts for secondary care, narrowed by a filter set given
 * at construction. Each call first asks the version checker which data template id to use. It then
 * builds query options with that id and the registration-part view, attaches the stored filter,
 * and passes the options to the report service.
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
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetPartsForSecondaryCareAsync))]
    [RequiresHasDataTemplate("ConsultRegistrationPartWithFilterfieldsTemplate")]
    public class ConsultReportSecondaryCareServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override string ResultClassId { get; } = "CONSULT_REGPART";
        
        private FilterSet _filter;

        public ConsultReportSecondaryCareServiceCallDefinition(FilterSet filter)
        {
            _filter = filter;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The V2 template name is offered first and the older name second. Whichever id the
            // checker returns is the one used for the query below.
            string dataTemplateId = await VersionChecker.DataTemplateVersionerAsync("ConsultRegistrationPartWithFilterfieldsTemplateV2","ConsultRegistrationPartWithFilterfieldsTemplate");
            var queryOptions = CreateQueryOptions(context, dataTemplateId, Views.RegistrationPartView, ServiceDataOptions.DataObject);
            // The filter is assigned as given, replacing any filter options CreateQueryOptions
            // set; a null filter is passed on as null.
            queryOptions.FilterOptions = _filter;
            return await GetService(context).GetPartsForSecondaryCareAsync(queryOptions);
        }
    }
}
