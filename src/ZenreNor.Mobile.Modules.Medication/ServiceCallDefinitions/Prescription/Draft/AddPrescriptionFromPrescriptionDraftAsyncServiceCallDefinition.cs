/*
 * Sends an existing prescription draft to the draft service to be turned into a prescription and
 * returns the resulting object. It builds the same options as the template call: the draft edit
 * data template and view, EvenOnErrors, and editable, validated objects.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft {
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AddPrescriptionFromPrescriptionDraftAsync))]
    public class AddPrescriptionFromPrescriptionDraftAsyncServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync> {
        /// <summary>
        /// Holds the draft reference that the constructor receives through its templateId
        /// parameter. It is forwarded as the first argument of
        /// AddPrescriptionFromPrescriptionDraftAsync.
        /// </summary>
        private HiXObjectReference _prescriptionDraftId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;

        public AddPrescriptionFromPrescriptionDraftAsyncServiceCallDefinition(HiXObjectReference templateId) {
            _prescriptionDraftId = templateId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            // The option fields below are assigned after CreateViewOptions returns, so they
            // replace whatever values the base put there.
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EvenOnErrors);
            queryOptions.DataTemplate = DataTemplateNames.PrescriptionDraftEditDataTemplate;
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PrescriptionDraftEdit;
            queryOptions.EditableObjects = true;
            queryOptions.ValidateObjects = true;
            return await GetService(context).AddPrescriptionFromPrescriptionDraftAsync(_prescriptionDraftId, queryOptions);
        }
    }
}
