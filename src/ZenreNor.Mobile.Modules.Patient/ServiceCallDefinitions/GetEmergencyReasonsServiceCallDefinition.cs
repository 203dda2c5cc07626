/*
 * Loads the emergency reasons from the system configuration service as a collection. The request
 * uses a view named after the reason type under the application view folder. The definition is
 * device level and is marked to perform a live call even in offline mode. Its class id constant is
 * internal, so other code in the module can refer to the same id.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions {
    [RequiresHasOperation(typeof(ISystemConfigurationServiceAsync), nameof(ISystemConfigurationServiceAsync.GetEmergencyReasonsAsync))]
    class GetEmergencyReasonsServiceCallDefinition : HasCollectionServiceCallDefinition<ISystemConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode {
        const string EmergencyReason = "EmergencyReason";
        static readonly string EmergencyReasonView = ApplicationInfo.ApplicationViewFolder + EmergencyReason;
        internal const string EmergencyReasonClassId = "SEELOG_NDZKKZ";
     
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Device;
        protected override string ResultClassId { get; } = EmergencyReasonClassId;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // Builds query options with no data template, the view path and a data-only request.
            var viewOptions = CreateQueryOptions(context, null, EmergencyReasonView, ServiceDataOptions.Data);
            return await GetService(context).GetEmergencyReasonsAsync(viewOptions);
        }
    }
}
