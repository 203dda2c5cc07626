/*
 * Fetches the typed filter data for the secondary-care consult report as one object. It works like
 * the primary-care variant but uses the secondary-care filter data template and view and has its
 * own result class id.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report.Filtering
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetTypedFilterDataForSecondaryCareAsync))]
    [RequiresHasDataTemplate("ConsultReportSecondaryCareFilterDataTemplate")]
    public class ConsultReportSecondaryCareFilterDataServiceCallDefinition :
        HasObjectServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Template and view are fixed and nothing depends on per-instance state, so every call
            // on an instance sends the same options.
            var queryOptions = CreateQueryOptions(context, "ConsultReportSecondaryCareFilterDataTemplate", Views.SecondaryCareReportFilterDataView, ServiceDataOptions.DataObject);
            return await GetService(context).GetTypedFilterDataForSecondaryCareAsync(queryOptions);
        }

        protected override string ResultClassId { get; } = "CONSULT_SECFILTERDAT";
    }
}
