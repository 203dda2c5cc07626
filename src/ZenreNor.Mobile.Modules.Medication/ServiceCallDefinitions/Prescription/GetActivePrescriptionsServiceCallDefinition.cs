/*
 * Defines a read-mode, flow-level call that fetches the active prescriptions as a collection of
 * MEDICAT_RECDEEL objects through the medication-list view. It takes no input; everything else
 * comes from the ServiceCallContext passed to ExecuteCallAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.GetActivePrescriptionsAsync))]
    public class GetActivePrescriptionsServiceCallDefinition : HasCollectionServiceCallDefinition<IPrescriptionServiceAsync>
    {
        protected override string ResultClassId => "MEDICAT_RECDEEL";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Read;

        public GetActivePrescriptionsServiceCallDefinition()
        {

        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Null template and view arguments are passed, and the view name is assigned
            // afterwards; IncludeReadOnly is the only data option requested. The same view name is
            // used by the planned and the stopped-and-completed calls.
            var queryOptions = CreateQueryOptions(context, null, null, ServiceDataOptions.IncludeReadOnly);
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionsForMedicationList";

            return await GetService(context).GetActivePrescriptionsAsync(queryOptions);
        }
    }
}
