/*
 * Fetches filter data for the per-patient registration list. It uses the same service operation as
 * the general filter data but a different template and view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMdcServiceAsync), nameof(IMdcServiceAsync.GetMdcRegistrationsFilterDataAsync))]
    [RequiresHasDataTemplate("MdcRegistrationsPerPatientFilterDataTemplate")]
    public class GetMdcRegistrationsPerPatientFilterDataServiceCallDefinition : GetMdcRegistrationBaseFilterDataServiceCallDefinition
    {
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name is resolved at call time from the V2 name and the original name
            // before the query options are built. Only the original name appears in the
            // RequiresHasDataTemplate attribute above.
            var dataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "MdcRegistrationsPerPatientFilterDataTemplateV2", "MdcRegistrationsPerPatientFilterDataTemplate");

            var queryOptions = CreateQueryOptions(context, dataTemplate, Views.MdcRegistrationsPerPatientFilterDataView, ServiceDataOptions.All);
            return await GetService(context).GetMdcRegistrationsFilterDataAsync(queryOptions);
        }
    }
}
