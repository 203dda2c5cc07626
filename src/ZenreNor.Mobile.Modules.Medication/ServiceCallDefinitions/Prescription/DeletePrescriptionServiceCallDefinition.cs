/*
 * Defines a write-mode, flow-level service call that deletes one prescription through the
 * medication service and returns the boolean the service reports. It derives from
 * HasServiceCallDefinition with a bool result, unlike the other prescription calls in this folder.
 * It builds no view or query options and passes only the reference stored at construction.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    public class DeletePrescriptionServiceCallDefinition : HasServiceCallDefinition<IMedicationServiceAsync, bool>
    {
        private readonly HiXObjectReference _prescriptionId;

        protected override string ResultClassId { get; } = "MEDICAT_RECDEEL";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
            = ServiceCallDefinitionDataAccessMode.Write;

        public DeletePrescriptionServiceCallDefinition(HiXObjectReference prescriptionId)
        {
            _prescriptionId = prescriptionId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).DeletePrescriptionAsync(_prescriptionId);
        }
    }
}
