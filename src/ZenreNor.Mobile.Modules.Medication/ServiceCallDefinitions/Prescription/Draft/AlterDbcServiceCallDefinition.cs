/*
 * Replaces the Dbc reference on a prescription draft via AlterDbcAsync and returns the changed
 * draft object. Two references flow through: the draft to change and the Dbc value. Both are fixed
 * at construction and passed in that order with editable options for the draft edit view.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft {
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterDbcAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.PrescriptionDraftEditDataTemplate)]
    internal class AlterDbcServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync> {
        private HiXObjectReference _prescription;
        /// <summary>
        /// New Dbc reference; the constructor stores it without any check, so whatever the caller
        /// supplies reaches the service.
        /// </summary>
        private HiXObjectReference _dbc;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterDbcServiceCallDefinition(HiXObjectReference prescription, HiXObjectReference dbc) {
            _prescription = prescription;
            _dbc = dbc;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EvenOnErrors);
            queryOptions.DataTemplate = DataTemplateNames.PrescriptionDraftEditDataTemplate;
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PrescriptionDraftEdit;
            // Only EditableObjects is set on top of the base options; ValidateObjects keeps
            // whatever value CreateViewOptions produced.
            queryOptions.EditableObjects = true;
            return await GetService(context).AlterDbcAsync(_prescription, _dbc, queryOptions);
        }
    }
}
