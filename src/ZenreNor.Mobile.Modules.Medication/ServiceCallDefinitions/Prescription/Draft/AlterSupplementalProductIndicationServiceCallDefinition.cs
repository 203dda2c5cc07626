/*
 * Replaces the supplemental product indication on a prescription draft with another referenced
 * indication and returns the updated draft. The view options use the same draft edit template and
 * view, with editable objects, as the other draft Alter calls. Both references are stored as given
 * and passed on without checks.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft
{
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterSupplementalProductIndicationAsync))]
    [RequiresHasDataTemplate("PrescriptionDraftEditDataTemplate")]
    internal class AlterSupplementalProductIndicationServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync>
    {
        private readonly HiXObjectReference _prescription;
        /// <summary>
        /// The reference to the indication to apply is sent unchanged and is not checked for null
        /// here.
        /// </summary>
        private readonly HiXObjectReference _supplementalProductIndication;
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterSupplementalProductIndicationServiceCallDefinition(HiXObjectReference prescription, HiXObjectReference supplementalProductIndication)
        {
            _prescription = prescription;
            _supplementalProductIndication = supplementalProductIndication;
        }
        
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.VersionControl);
            viewOptions.DataTemplate = "PrescriptionDraftEditDataTemplate";
            viewOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionDraftEdit";
            viewOptions.EditableObjects = true;
            // The arguments go in the order draft, indication, options. Both references have the
            // same type, so swapping them would still compile.
            return await GetService(context).AlterSupplementalProductIndicationAsync(_prescription,
                _supplementalProductIndication, viewOptions);
        }
    }
}
