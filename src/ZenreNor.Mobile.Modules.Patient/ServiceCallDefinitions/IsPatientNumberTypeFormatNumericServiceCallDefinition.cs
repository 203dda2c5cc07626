/*
 * Asks the patient service whether patient numbers use a numeric format; the selection view model
 * uses the answer to choose a numeric search bar. The definition performs a live call even
 * offline. Its cache mode caches only the result.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions {
    [RequiresHasOperation(typeof(IPatientServiceAsync), nameof(IPatientServiceAsync.IsPatientNumberTypeFormatNumericAsync))]
    class IsPatientNumberTypeFormatNumericServiceCallDefinition : HasServiceCallDefinition<IPatientServiceAsync, bool>, IPerformLiveCallDuringOfflineMode {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Class;
        protected override string ResultClassId { get; }
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.OnlyCacheResult;

        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context) {
            return GetService(context).IsPatientNumberTypeFormatNumericAsync();
        }
    }
}
