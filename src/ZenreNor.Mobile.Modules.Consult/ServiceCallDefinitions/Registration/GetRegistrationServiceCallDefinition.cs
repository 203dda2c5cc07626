/*
 * Loads one consult registration by its id from the consult registration service and returns it as
 * an exchange object. The view options use the ConsultRegistrationTemplate data template, which
 * the class attribute declares, together with the ConsultRegistrationV2 view, and they request
 * editable objects.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration {
    
    [RequiresHasDataTemplate("ConsultRegistrationTemplate")]
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.GetRegistrationAsync))]
    internal class GetRegistrationServiceCallDefinition : HasServiceCallDefinition<IConsultRegistrationServiceAsync, ExchangeObject> {
        private readonly HiXObjectReference _consultRegistrationId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;

        public GetRegistrationServiceCallDefinition(HiXObjectReference consultRegistrationId) {
            _consultRegistrationId = consultRegistrationId;
        }
        
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            
            // This is the non-draft registration template, not one of the draft templates used by
            // the create and edit calls in this folder.
            var options = base.CreateViewOptions(context, "ConsultRegistrationTemplate", Views.ConsultRegistrationV2, serviceDataOptions: ServiceDataOptions.EditableObjects);
            
            return await GetService(context).GetRegistrationAsync(_consultRegistrationId, options);
        }
    }
}
