/*
 * Sends new text and a new index for one consult registration part to the service and returns the
 * updated part as an editable exchange object. The values come either from a registration part
 * model or directly as an id, a text and an index. They are stored when the definition is built
 * and used by the later call.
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
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.UpdateTextPartAsync))]
    internal class ConsultUpdateRegistrationPartServiceCallDefinition : HasObjectServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        private HiXObjectReference _consultRegistrationPartId;
        private string _partText;
        private int _index;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;
        protected override string ResultClassId => "CONSULT_REGPART_DFT";
        /// <summary>
        /// Text and Index are copied when the definition is built: if a part is edited from "abc"
        /// to "abcd" after construction, the call still sends "abc".
        /// </summary>
        public ConsultUpdateRegistrationPartServiceCallDefinition(IConsultRegistrationPart consultRegistrationPart) : this(consultRegistrationPart.ObjectId, consultRegistrationPart.Text, consultRegistrationPart.Index) { }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.DataFlow;

        public ConsultUpdateRegistrationPartServiceCallDefinition(HiXObjectReference registrationPartId, string partText, int index)
        {
            _consultRegistrationPartId = registrationPartId;
            _partText = partText;
            _index = index;
        }
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = base.CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EditableObjects);

            // The id, text and index go to the service in the same order the constructor takes
            // them.
            return await GetService(context).UpdateTextPartAsync(_consultRegistrationPartId, _partText, _index, options);
        }
    }
}
