/*
 * Stops a set of prescriptions according to a date policy instead of a fixed date, through
 * StopPrescriptionsWithPolicyAsync, and returns the affected prescriptions as a collection. It
 * carries the same ids, motivation and stop reason usage as the date-based stop, plus a date
 * definition reference and a date definition link reference. It uses the same Write mode and
 * patient medication query options.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription {
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.StopPrescriptionsWithPolicyAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.MedicationPrescriptionDataTemplate)]
    internal class StopPrescriptionsWithPolicyServiceCallDefinition : HasCollectionServiceCallDefinition<IMedicationServiceAsync> {
        /// <summary>
        /// Collection reference covering every prescription to stop in this single service call.
        /// </summary>
        private readonly HiXCollectionReference _prescriptionIds;
        private readonly string _stopMotivation;
        private readonly HiXObjectReference _stopReasonUsageId;
        /// <summary>
        /// These two references take the place of a DateTime. They are sent after the stop reason
        /// usage, definition first and then link.
        /// </summary>
        private readonly HiXObjectReference _dateDefinitionId;
        private readonly HiXObjectReference _dateDefinitionLinkId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;
        protected override string ResultClassId { get; } = "MEDICAT_RECDEEL";

        public StopPrescriptionsWithPolicyServiceCallDefinition(HiXCollectionReference prescriptionIds, string stopMotivation, HiXObjectReference stopReasonUsageId, HiXObjectReference dateDefinitionId, HiXObjectReference dateDefinitionLinkId) {
            _prescriptionIds = prescriptionIds;
            _stopMotivation = stopMotivation;
            _stopReasonUsageId = stopReasonUsageId;
            _dateDefinitionId = dateDefinitionId;
            _dateDefinitionLinkId = dateDefinitionLinkId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateQueryOptions(context, DataTemplateNames.MedicationPrescriptionDataTemplate, ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PatientMedication, default(ServiceDataOptions));
            // Argument order matters: the service receives ids, motivation, reason usage, date
            // definition, link and then the query options.
            return await GetService(context).StopPrescriptionsWithPolicyAsync(_prescriptionIds, _stopMotivation, _stopReasonUsageId, _dateDefinitionId, _dateDefinitionLinkId, queryOptions);
        }
    }
}
