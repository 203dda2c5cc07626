/*
 * Adds a text part to a consult registration under a given part category and returns the new part
 * as an editable exchange object, built with the V2 draft-part template and the draft part view.
 * The two ids can come straight from the caller or be read from registration and category model
 * objects. The model-based constructor forwards to the id-based one.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration {
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.AddTextPartAsync))]
    [RequiresHasDataTemplate("ConsultRegistrationDraftPartTemplateV2")]
    internal class ConsultAddRegistrationTextPartServiceCallDefinition : HasObjectServiceCallDefinition<IConsultRegistrationServiceAsync> {
        private HiXObjectReference _consultRegistrationId;
        private HiXObjectReference _consultRegistrationPartCategoryId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;
        protected override string ResultClassId => "CONSULT_REGPART_DFT";
        /// <summary>
        /// Both arguments must be non-null, because their ObjectId is read before the forwarded
        /// constructor runs.
        /// </summary>
        public ConsultAddRegistrationTextPartServiceCallDefinition(IConsultRegistration consultRegistration, IConsultCategory consultCategory) : this(consultRegistration.ObjectId, consultCategory.ObjectId) { }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.DataFlow;

        public ConsultAddRegistrationTextPartServiceCallDefinition(HiXObjectReference objectId, HiXObjectReference categoryId) {
            _consultRegistrationId = objectId;
            _consultRegistrationPartCategoryId = categoryId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
			// Unlike the registration-level calls, EditableObjects is not also set on the options
			// object here; only the serviceDataOptions argument asks for it.
			var options = base.CreateViewOptions(context, "ConsultRegistrationDraftPartTemplateV2", Views.DraftRegistrationPartViewName, serviceDataOptions: ServiceDataOptions.EditableObjects);

            return await GetService(context).AddTextPartAsync(_consultRegistrationId, _consultRegistrationPartCategoryId, options);
        }
    }
}
