/*
 * Defines a read-mode, flow-level call that fetches the planned prescriptions as a collection of
 * MEDICAT_RECDEEL objects. It is built like the active-prescriptions call, with the same
 * medication-list view and IncludeReadOnly option, and differs only in calling
 * GetPlannedPrescriptionsAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.GetPlannedPrescriptionsAsync))]
    public class GetPlannedPrescriptionsServiceCallDefinition : HasCollectionServiceCallDefinition<IPrescriptionServiceAsync>
    {
        protected override string ResultClassId => "MEDICAT_RECDEEL";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Read;

        public GetPlannedPrescriptionsServiceCallDefinition()
        {

        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Null template and view are passed to CreateQueryOptions, so the view comes only from
            // the assignment that follows, and no data template is set.
            var queryOptions = CreateQueryOptions(context, null, null, ServiceDataOptions.IncludeReadOnly);
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionsForMedicationList";

            return await GetService(context).GetPlannedPrescriptionsAsync(queryOptions);
        }
    }
}
