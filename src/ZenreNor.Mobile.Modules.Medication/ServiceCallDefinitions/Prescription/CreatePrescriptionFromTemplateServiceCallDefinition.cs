/*
 * Defines a flow-level, read-mode service call that asks the prescription service to build a new
 * prescription from a template reference given at construction. ExecuteCallAsync builds view
 * options from the context and points them at the prescription data template and view. It then
 * awaits CreatePrescriptionFromTemplateAsync with the stored reference and returns the resulting
 * exchange object, whose result class is MEDICAT_RECDEEL.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.CreatePrescriptionFromTemplateAsync))]
    [RequiresHasDataTemplate("PrescriptionDataTemplate")]
    public class CreatePrescriptionFromTemplateServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionServiceAsync>
    {
        private HiXObjectReference _prescriptionTemplateId;
        protected override string ResultClassId => "MEDICAT_RECDEEL";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Read;

        public CreatePrescriptionFromTemplateServiceCallDefinition(HiXObjectReference prescriptionTemplateId)
        {
            _prescriptionTemplateId = prescriptionTemplateId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.IncludeReadOnly);
            viewOptions.DataTemplate = "PrescriptionDataTemplate";
            // View names are built by plain string concatenation, so no separator is inserted
            // between the folder and the name.
            viewOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "Prescription";
            // The last assignment wins: DataOptions ends as None here, replacing the
            // IncludeReadOnly flag passed to CreateViewOptions above.
            viewOptions.DataOptions = ServiceDataOptions.None;
            
            return await GetService(context).CreatePrescriptionFromTemplateAsync(_prescriptionTemplateId, viewOptions);
        }
    }
}
