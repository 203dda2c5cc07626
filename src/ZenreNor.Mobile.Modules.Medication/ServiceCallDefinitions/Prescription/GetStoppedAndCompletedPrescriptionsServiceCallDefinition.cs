/*
 * Defines a read-mode, flow-level call that fetches stopped and completed prescriptions as a
 * MEDICAT_RECDEEL collection. It shares the medication-list view name and the IncludeReadOnly
 * option with the active and planned calls, so all three request the same view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.GetStoppedAndCompletedPrescriptionsAsync))]
    public class GetStoppedAndCompletedPrescriptionsServiceCallDefinition : HasCollectionServiceCallDefinition<IPrescriptionServiceAsync>
    {
        protected override string ResultClassId => "MEDICAT_RECDEEL";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Read;

        public GetStoppedAndCompletedPrescriptionsServiceCallDefinition()
        {

        }
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // CreateQueryOptions receives a null template and view. The view name is then set on
            // the returned object, and no data template is set.
            var queryOptions = CreateQueryOptions(context, null, null, ServiceDataOptions.IncludeReadOnly);
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionsForMedicationList";

            return await GetService(context).GetStoppedAndCompletedPrescriptionsAsync(queryOptions);
        }
    }
}
