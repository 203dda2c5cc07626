/*
 * Asks the draft service to create a prescription draft from a template and returns the resulting
 * exchange object. The constructor captures the template reference. ExecuteCallAsync, invoked
 * through the HasObjectServiceCallDefinition base, builds view options for the draft edit screen
 * and forwards the reference with them.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft {
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AddPrescriptionDraftFromTemplateAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.PrescriptionDraftEditDataTemplate)]
    public class AddPrescriptionDraftFromTemplateServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync> {
        /// <summary>
        /// Set once in the constructor and sent unchanged on every execution, so one instance
        /// always targets the same template.
        /// </summary>
        private HiXObjectReference _templateId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;

        public AddPrescriptionDraftFromTemplateServiceCallDefinition(HiXObjectReference templateId) {
            _templateId = templateId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EvenOnErrors);
            queryOptions.DataTemplate = DataTemplateNames.PrescriptionDraftEditDataTemplate;
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PrescriptionDraftEdit;
            queryOptions.EditableObjects = true;
            // The two Add calls here request validation as well as editability, while the Alter
            // calls set only EditableObjects.
            queryOptions.ValidateObjects = true;
            return await GetService(context).AddPrescriptionDraftFromTemplateAsync(_templateId, queryOptions);
        }
    }
}
