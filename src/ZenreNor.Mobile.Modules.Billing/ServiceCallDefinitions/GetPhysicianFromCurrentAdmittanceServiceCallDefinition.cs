/*
 * Fetches the physician linked to the current admittance from the billing service. The attributes
 * declare the service operation and data template the call relies on. The result is shaped by the
 * PhysicianTemplate data template.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IBillingServiceAsync), "GetPhysicianFromCurrentAdmittanceAsync")]
    [RequiresHasDataTemplate("PhysicianTemplate")]
    internal class GetPhysicianFromCurrentAdmittanceServiceCallDefinition : HasObjectServiceCallDefinition<IBillingServiceAsync>
    {
        protected override string ResultClassId { get; } = "CSZISLIB_ARTS";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ViewPatient;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the template name is passed here; unlike the other billing definitions in this
            // document, no view folder path is given.
            ServiceQueryOptions options = CreateQueryOptions(context, "PhysicianTemplate");
            return await GetService(context).GetPhysicianFromCurrentAdmittanceAsync(options);
        }
    }
}
