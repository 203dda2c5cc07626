/*
 * Posts a set of values to an existing consult registration and returns the service's reply, an
 * exchange object with a PostObjectStatus. The registration model and the post values are kept as
 * given. The call builds editable view options with the V2 draft template and the update draft
 * registration view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration {
    [NotVisibleAsJobItem]
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.UpdateRegistrationAsync))]
    internal class UpdateConsultRegistrationServiceCallDefinition : HasServiceCallDefinition<IConsultRegistrationServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>> {
        /// <summary>
        /// The whole model is kept rather than its id, so ObjectId is read only when the call runs,
        /// and a null model fails there rather than in the constructor.
        /// </summary>
        private IConsultRegistration _consultRegistration { get; set; }
        private PostValues _postValues { get; set; }
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;

        protected override string ResultClassId => "CONSULT_REG_DFT";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.DataFlow;

        /// <summary>
        /// Neither argument is checked here.
        /// </summary>
        public UpdateConsultRegistrationServiceCallDefinition(IConsultRegistration consultRegistration, PostValues postValues)
        {
            _consultRegistration = consultRegistration;
            _postValues = postValues;
        }

        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = base.CreateViewOptions(context, "ConsultRegistrationDraftTemplateV2", Views.UpdateDraftRegistrationViewName, serviceDataOptions: ServiceDataOptions.EditableObjects);

            return await GetService(context).UpdateRegistrationAsync(_consultRegistration.ObjectId, _postValues, options);
        }
    }
}
