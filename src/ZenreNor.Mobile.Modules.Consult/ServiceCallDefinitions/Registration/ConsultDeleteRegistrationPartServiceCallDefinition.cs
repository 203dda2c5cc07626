/*
 * Deletes one part of a consult registration by its id and returns the service's exchange object
 * reply. The part id comes either directly or from a registration part model. The call passes view
 * options that name no template or view and only ask for editable objects.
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
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.DeletePartAsync))]
    internal class ConsultDeleteRegistrationPartServiceCallDefinition : HasObjectServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        private HiXObjectReference _consultRegistrationPartId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;
        protected override string ResultClassId => "CONSULT_REGPART_DFT";
        /// <summary>
        /// The part must be non-null. Only its ObjectId is kept, so later changes to the model do
        /// not alter which part is deleted.
        /// </summary>
        public ConsultDeleteRegistrationPartServiceCallDefinition(IConsultRegistrationPart consultRegistrationPart) : this(consultRegistrationPart.ObjectId) { }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.DataFlow;

        public ConsultDeleteRegistrationPartServiceCallDefinition(HiXObjectReference consultregistrationPartId)
        {
            _consultRegistrationPartId = consultregistrationPartId;
        }
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template or view name is passed, so the options rely on whatever defaults
            // CreateViewOptions applies.
            var options = base.CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EditableObjects);

            return await GetService(context).DeletePartAsync(_consultRegistrationPartId, options);
        }
    }
}
