/*
 * Changes the parameter dosage amount on a prescription draft and returns the updated draft.
 * ExecuteCallAsync builds view options with no template or view, then fills in the draft edit
 * template and view and asks for editable objects before calling AlterParameterDosageAmountAsync.
 * The other draft Alter calls follow the same pattern, each with a different value.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft
{
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterParameterDosageAmountAsync))]
    [RequiresHasDataTemplate("PrescriptionDraftEditDataTemplate")]
    internal class AlterParameterDosageAmountServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync>
    {
        private readonly HiXObjectReference _prescription;
        /// <summary>
        /// The amount is passed on as given, with no range or sign check here, so a zero or
        /// negative amount reaches the server unchanged.
        /// </summary>
        private readonly double _parameterDosage;
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterParameterDosageAmountServiceCallDefinition(HiXObjectReference prescription, double parameterDosage)
        {
            _prescription = prescription;
            _parameterDosage = parameterDosage;
        }
        
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.VersionControl);
            // This literal repeats the one in the RequiresHasDataTemplate attribute. Editing one
            // without the other separates the declared requirement from the template actually
            // requested.
            viewOptions.DataTemplate = "PrescriptionDraftEditDataTemplate";
            viewOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionDraftEdit";
            viewOptions.EditableObjects = true;
            return await GetService(context).AlterParameterDosageAmountAsync(_prescription, _parameterDosage, viewOptions);
        }
    }
}
