/*
 * Stops a set of prescriptions at a given date and time through the medication service and returns
 * the affected prescriptions as a collection. The constructor captures the prescription ids,
 * free-text motivation, stop reason usage reference and stop moment. ExecuteCallAsync passes them
 * in that order with query options for the patient medication view, in Write access mode.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription {
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.StopPrescriptionsWithDateAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.MedicationPrescriptionDataTemplate)]
    internal class StopPrescriptionsWithDateServiceCallDefinition : HasCollectionServiceCallDefinition<IMedicationServiceAsync> {
        private readonly HiXCollectionReference _prescriptionIds;
        private readonly string _stopMotivation;
        private readonly HiXObjectReference _stopReasonUsageId;
        /// <summary>
        /// Forwarded exactly as given, including its Kind. No time zone conversion, rounding or
        /// check against the current time happens here.
        /// </summary>
        private readonly DateTime _stopDateTime;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        /// <summary>
        /// Write mode, as in the policy-based stop, while the stop date definition lookups and the
        /// pause toggle use Global.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;
        protected override string ResultClassId { get; } = "MEDICAT_RECDEEL";

        public StopPrescriptionsWithDateServiceCallDefinition(HiXCollectionReference prescriptionIds, string stopMotivation, HiXObjectReference stopReasonUsageId, DateTime stopDateTime) {
            _prescriptionIds = prescriptionIds;
            _stopMotivation = stopMotivation;
            _stopReasonUsageId = stopReasonUsageId;
            _stopDateTime = stopDateTime;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateQueryOptions(context, DataTemplateNames.MedicationPrescriptionDataTemplate, ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PatientMedication, default(ServiceDataOptions));
            return await GetService(context).StopPrescriptionsWithDateAsync(_prescriptionIds, _stopMotivation, _stopReasonUsageId, _stopDateTime, queryOptions);
        }
    }
}
