/*
 * Asks the patient configuration service whether the current user may search patients by social
 * security number. The service's boolean answer is returned as is. The call is registered at class
 * level and sets no result class id.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Patient.Contracts;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions {
    [RequiresHasOperation(typeof(IPatientConfigurationServiceAsync), nameof(IPatientConfigurationServiceAsync.CanCurrentUserSearchPatientsOnSSNAsync))]
    class CanSearchPatientByServiceNumberServiceCallDefinition : HasServiceCallDefinition<IPatientConfigurationServiceAsync, bool> {
        protected override string ResultClassId => null;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Class;

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context) {
            return await GetService(context).CanCurrentUserSearchPatientsOnSSNAsync();
        }
    }
}
