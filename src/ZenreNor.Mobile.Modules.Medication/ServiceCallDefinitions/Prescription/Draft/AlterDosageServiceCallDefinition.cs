/*
 * Updates the dosage amount of a prescription draft by calling AlterDosageAmountAsync and returns
 * the changed draft. The draft reference and the amount are captured once in the constructor. They
 * are then sent with editable options for the draft edit data template and view.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft {
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterDosageAmountAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.PrescriptionDraftEditDataTemplate)]
    internal class AlterDosageServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync> {
        private HiXObjectReference _prescription;
        /// <summary>
        /// Plain double passed through untouched, with no range, sign or rounding checks here.
        /// Zero, a negative number or NaN reach the service as given, and 2.5 is sent as 2.5.
        /// </summary>
        private double _dosage;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterDosageServiceCallDefinition(HiXObjectReference prescription, double dosage) {
            _prescription = prescription;
            _dosage = dosage;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            // EvenOnErrors is the same service data option that every draft call in this folder
            // passes to CreateViewOptions.
            var queryOptions = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EvenOnErrors);
            queryOptions.DataTemplate = DataTemplateNames.PrescriptionDraftEditDataTemplate;
            queryOptions.ViewName = ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PrescriptionDraftEdit;
            queryOptions.EditableObjects = true;
            return await GetService(context).AlterDosageAmountAsync(_prescription, _dosage, queryOptions);
        }
    }
}
