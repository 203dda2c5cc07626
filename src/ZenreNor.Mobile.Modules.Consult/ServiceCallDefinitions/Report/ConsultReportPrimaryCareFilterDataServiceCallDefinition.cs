/*
 * Fetches the typed filter data for the primary-care consult report as a single object. Each call
 * builds query options from the context with the primary-care filter data template and view, asks
 * for data objects, and hands the options straight to the report service. The result is tagged
 * with this call's own result class id.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetTypedFilterDataForPrimaryCareAsync))]
    [RequiresHasDataTemplate("ConsultReportPrimaryCareFilterDataTemplate")]
    public class ConsultReportPrimaryCareFilterDataServiceCallDefinition :
        HasObjectServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template id here is the same one the RequiresHasDataTemplate attribute declares,
            // so the declared requirement covers the template actually used.
            var queryOptions = CreateQueryOptions(context, "ConsultReportPrimaryCareFilterDataTemplate", Views.PrimaryCareReportFilterDataView, ServiceDataOptions.DataObject);
            return await GetService(context).GetTypedFilterDataForPrimaryCareAsync(queryOptions);
        }

        protected override string ResultClassId { get; } = "CONSULT_PRIFILTERDAT";
    }
}
