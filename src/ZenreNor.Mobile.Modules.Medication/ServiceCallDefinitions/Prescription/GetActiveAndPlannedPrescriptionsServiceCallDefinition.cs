/*
 * Defines a read-mode, flow-level call that fetches active and planned prescriptions as a
 * collection, using the widget view and data template. It sets CacheMode to Default explicitly and
 * declares no ResultClassId override.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.GetActiveAndPlannedPrescriptionsAsync))]
    public class GetActiveAndPlannedPrescriptionsServiceCallDefinition : HasCollectionServiceCallDefinition<IPrescriptionServiceAsync>
    {
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.Default;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Read;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, null, null, ServiceDataOptions.None);
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionsForWidget";
            queryOptions.DataTemplate = "PrescriptionsForWidgetDataTemplate";

            // The service task is returned without await. An exception thrown synchronously while
            // building the options therefore leaves this method directly, instead of being stored
            // in a returned task.
            return GetService(context).GetActiveAndPlannedPrescriptionsAsync(queryOptions);
        }
    }
}
