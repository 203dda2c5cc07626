/*
 * Sets a free-text custom indication for expensive medicine on a prescription draft via
 * AlterExpensiveMedicineCustomIndicationAsync and returns the updated draft. The constructor keeps
 * the draft reference and the text. ExecuteCallAsync wraps them with editable options for the
 * draft edit view and data template, and the result carries the shared draft class identifier.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft {
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterExpensiveMedicineCustomIndicationAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.PrescriptionDraftEditDataTemplate)]
    internal class AlterExpensiveMedicineCustomIndicationServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync> {
        private HiXObjectReference _prescription;
        /// <summary>
        /// Text is sent exactly as received. Null, empty or whitespace strings are not filtered or
        /// trimmed here.
        /// </summary>
        private string _expensiveMedicineCustomIndication;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterExpensiveMedicineCustomIndicationServiceCallDefinition(HiXObjectReference prescription, string expensiveMedicineCustomIndication) {
            _prescription = prescription;
            _expensiveMedicineCustomIndication = expensiveMedicineCustomIndication;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EvenOnErrors);
            queryOptions.DataTemplate = DataTemplateNames.PrescriptionDraftEditDataTemplate;
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PrescriptionDraftEdit;
            queryOptions.EditableObjects = true;
            // The service task is awaited and its result returned as is, so any exception from the
            // service call propagates to the caller of ExecuteCallAsync.
            return await GetService(context).AlterExpensiveMedicineCustomIndicationAsync(_prescription, _expensiveMedicineCustomIndication, queryOptions);
        }
    }
}
