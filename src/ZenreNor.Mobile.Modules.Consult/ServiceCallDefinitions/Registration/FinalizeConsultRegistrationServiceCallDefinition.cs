/*
 * Finalizes a consult registration through the consult registration service and returns its bool
 * answer. An instance can only be built from a registration model, whose ObjectId is stored. The
 * call sends editable view options built with the V2 draft template.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration
{
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.FinalizeConsultRegistrationAsync))]
    internal class FinalizeConsultRegistrationServiceCallDefinition : HasServiceCallDefinition<IConsultRegistrationServiceAsync, bool>
    {
        private HiXObjectReference _consultRegistrationId { get; set; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;

        protected override string ResultClassId => "CONSULT_REG_DFT";

        public FinalizeConsultRegistrationServiceCallDefinition(IConsultRegistration consultRegistration) : this(consultRegistration.ObjectId) { }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.DataFlow;

        /// <summary>
        /// This constructor is private, so every instance goes through the public constructor and
        /// therefore needs a non-null registration model.
        /// </summary>
        private FinalizeConsultRegistrationServiceCallDefinition(HiXObjectReference consultRegistrationId)
        {
            _consultRegistrationId = consultRegistrationId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // A template is named but no view name is passed, unlike the calls that create or
            // update a draft.
            var options = base.CreateViewOptions(context, "ConsultRegistrationDraftTemplateV2", serviceDataOptions: ServiceDataOptions.EditableObjects);

            return await GetService(context).FinalizeConsultRegistrationAsync(_consultRegistrationId, options);
        }
    }
}
