/*
 * Defines a flow-level call that loads one prescription by reference from the prescription
 * service, using the prescription view and data template with read-only data included. It
 * overrides neither ResultClassId nor DataAccessMode, so both come from the base class.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IPrescriptionServiceAsync), nameof(IPrescriptionServiceAsync.GetPrescriptionAsync))]
    [RequiresHasDataTemplate("PrescriptionDataTemplate")]
    public class GetPrescriptionServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionServiceAsync>
    {
        private HiXObjectReference _prescriptionId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;

        public GetPrescriptionServiceCallDefinition(HiXObjectReference prescriptionId)
        {
            _prescriptionId = prescriptionId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // These are the same options as in the create-from-template call, except that
            // DataOptions stays at IncludeReadOnly here.
            var viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.IncludeReadOnly);
            viewOptions.DataTemplate = "PrescriptionDataTemplate";
            viewOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "Prescription";

            return await GetService(context).GetPrescriptionAsync(_prescriptionId, viewOptions);
        }
    }
}
