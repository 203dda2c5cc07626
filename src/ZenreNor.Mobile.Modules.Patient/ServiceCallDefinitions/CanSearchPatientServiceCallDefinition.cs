/*
 * Asks the patient service whether the current user may search patients at all, and returns that
 * boolean at class level. It sets no result class id.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions {
    [RequiresHasOperation(typeof(IPatientServiceAsync), nameof(IPatientServiceAsync.CanCurrentUserSearchPatientsAsync))]
    class CanSearchPatientServiceCallDefinition : HasServiceCallDefinition<IPatientServiceAsync, bool> {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Class;
        /// <summary>
        /// This property has no initializer, so the class id is null.
        /// </summary>
        protected override string ResultClassId { get; }

        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context) {
            // The service task is returned without awaiting it, so its result and any fault pass
            // through unchanged.
            return GetService(context).CanCurrentUserSearchPatientsAsync();
        }
    }
}
