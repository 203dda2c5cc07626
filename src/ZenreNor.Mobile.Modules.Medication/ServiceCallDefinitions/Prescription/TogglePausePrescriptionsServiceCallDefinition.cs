/*
 * Toggles the paused state of a set of prescriptions in one call to TogglePausePrescriptionsAsync
 * and returns them as a collection. The call takes no target state, only the ids. It uses patient
 * medication query options with default service data options in Global access mode.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription {
    [RequiresHasOperation(typeof(IMedicationServiceAsync), nameof(IMedicationServiceAsync.TogglePausePrescriptionsAsync))]
    [RequiresHasDataTemplate(DataTemplateNames.MedicationPrescriptionDataTemplate)]
    internal class TogglePausePrescriptionsServiceCallDefinition : HasCollectionServiceCallDefinition<IMedicationServiceAsync> {
        /// <summary>
        /// Readonly collection reference fixed at construction; it is the sole input besides the
        /// query options.
        /// </summary>
        private readonly HiXCollectionReference _prescriptionIds;

        /// <summary>
        /// Global mode here, whereas the stop calls that also change prescriptions use Write.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Global;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HelperOperation;
        protected override string ResultClassId { get; } = "MEDICAT_RECDEEL";

        public TogglePausePrescriptionsServiceCallDefinition(HiXCollectionReference prescriptionIds) {
            _prescriptionIds = prescriptionIds;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            var queryOptions = CreateQueryOptions(context, DataTemplateNames.MedicationPrescriptionDataTemplate, ApplicationInfo.ApplicationViewFolder + ApplicationViewNames.PatientMedication, default(ServiceDataOptions));
            return await GetService(context).TogglePausePrescriptionsAsync(_prescriptionIds, queryOptions);
        }
    }
}
