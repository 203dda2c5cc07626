/*
 * Replaces the note on a prescription draft through AlterNoteAsync and returns the updated draft
 * object. The draft reference and note text are fixed when the definition is created. They are
 * sent with editable options for the draft edit data template and view.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft {
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterNoteAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.PrescriptionDraftEditDataTemplate)]
    internal class AlterNoteServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync> {
        private HiXObjectReference _prescription;
        /// <summary>
        /// Sent verbatim, so a null or empty note is passed on as such, with no trimming or length
        /// limit applied here.
        /// </summary>
        private string _note;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterNoteServiceCallDefinition(HiXObjectReference prescription, string note) {
            _prescription = prescription;
            _note = note;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            // This option setup matches the other Alter calls, so a change to the draft edit view
            // or template needs the same edit in each of them.
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EvenOnErrors);
            queryOptions.DataTemplate = DataTemplateNames.PrescriptionDraftEditDataTemplate;
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PrescriptionDraftEdit;
            queryOptions.EditableObjects = true;
            return await GetService(context).AlterNoteAsync(_prescription, _note, queryOptions);
        }
    }
}
