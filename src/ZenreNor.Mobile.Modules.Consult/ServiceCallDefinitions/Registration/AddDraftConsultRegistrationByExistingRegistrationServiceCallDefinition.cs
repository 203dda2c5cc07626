/*
 * Asks the consult registration service for a new draft based on an existing registration,
 * identified by its id. The reply carries the draft, built as editable objects with the V3 draft
 * template and the registration draft view, together with a RegistrationEditStatus value.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration {
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.AddDraftConsultRegistrationByExistingRegistrationAsync))]
    [RequiresHasDataTemplate("ConsultRegistrationDraftTemplateV3")]
    internal class AddDraftConsultRegistrationByExistingRegistrationServiceCallDefinition : HasServiceCallDefinition<IConsultRegistrationServiceAsync, ExchangeObjectWithStatus<RegistrationEditStatus>> {
        private readonly HiXObjectReference _consultRegistrationId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;

        /// <summary>
        /// Only the source registration id is kept, and it is not checked for null here.
        /// </summary>
        public AddDraftConsultRegistrationByExistingRegistrationServiceCallDefinition(HiXObjectReference consultRegistrationId) {
            _consultRegistrationId = consultRegistrationId;
        }

        protected override async Task<ExchangeObjectWithStatus<RegistrationEditStatus>> ExecuteCallAsync(ServiceCallContext context) {
           
            // The template is fixed to V3, the same name the class attribute declares, and no
            // version fallback is tried here.
            var options = base.CreateViewOptions(context, "ConsultRegistrationDraftTemplateV3", Views.RegistrationDraftViewName, serviceDataOptions: ServiceDataOptions.EditableObjects);
            options.EditableObjects = true;

            return await GetService(context).AddDraftConsultRegistrationByExistingRegistrationAsync(_consultRegistrationId, options);
        }
    }
}
