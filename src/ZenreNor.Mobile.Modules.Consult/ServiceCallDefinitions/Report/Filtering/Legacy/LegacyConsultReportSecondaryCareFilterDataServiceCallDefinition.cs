/*
 * Older path that fetches untyped filter data for the secondary-care consult report as a single
 * object. It uses the registration filter data view and the part filter data template, and its
 * result class id differs from those of the typed filter data calls.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report.Filtering.Legacy
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetFilterDataForSecondaryCareAsync))]
    [RequiresHasDataTemplate("ConsultRegistrationPartFilterDataTemplate")]
    public class LegacyConsultReportSecondaryCareFilterDataServiceCallDefinition :
        HasObjectServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Searching;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // This template name matches the one the attribute requires, so the check and the
            // call are about the same template.
            var queryOptions = CreateQueryOptions(context, "ConsultRegistrationPartFilterDataTemplate", Views.RegistrationFilterDataView, ServiceDataOptions.DataObject);
            // The query options carry no filter set; only template, view and data-object options
            // reach the service.
            return await GetService(context).GetFilterDataForSecondaryCareAsync(queryOptions);
        }

        protected override string ResultClassId { get; } = "CONSULT_FILTERDAT";
    }
}
