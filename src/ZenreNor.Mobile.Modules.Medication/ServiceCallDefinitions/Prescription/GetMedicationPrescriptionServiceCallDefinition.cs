/*
 * Defines a flow-level call that loads one prescription by reference from the medication service
 * as a single exchange object with result class MEDICAT_RECDEEL. It passes the data template and
 * view name straight to CreateViewOptions rather than setting them afterwards. It requests no
 * extra data options and keeps the base class's DataAccessMode.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.GetMedicationPrescriptionAsync))]
    [RequiresHasDataTemplate("MedicationPrescriptionDataTemplate")]
    public class GetMedicationPrescriptionServiceCallDefinition : HasObjectServiceCallDefinition<IMedicationServiceAsync>
    {
        private readonly HiXObjectReference _prescriptionId;
        protected override string ResultClassId { get; } = "MEDICAT_RECDEEL";

        public GetMedicationPrescriptionServiceCallDefinition(HiXObjectReference prescriptionId)
        {
            _prescriptionId = prescriptionId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;

        /// <summary>
        /// The object returned by GetMedicationPrescriptionAsync is passed back as is; nothing is
        /// mapped or checked here.
        /// </summary>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "MedicationPrescriptionDataTemplate", ApplicationInfo.ApplicationViewFolder + "PatientMedication",
                ServiceDataOptions.None);
            return await GetService(context).GetMedicationPrescriptionAsync(_prescriptionId, viewOptions);
        }
    }
}
