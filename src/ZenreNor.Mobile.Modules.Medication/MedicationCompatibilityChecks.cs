namespace ZenreNor.Mobile.Modules.Medication
{
    using System.Threading.Tasks;

    using ZenreNor.Mobile.Modules.Medication.Repositories;

    /// <summary>
    ///   Class containing checks for the compatibility between the Mobile app and the HiX backend.
    /// </summary>
    public static class MedicationCompatibilityChecks
    {
        /// <summary>
        ///   Is get administer action by id available.
        /// </summary>
        /// <returns>true if the operation is available, false otherwise.</returns>
        public static async Task<bool> IsGetAdministerActionByIdAvailable() =>
            await AdministerActionRepository.Instance.GetReadOnlyAdministerAction(null)
                                            .IsAvailableAsync();

        /// <summary>
        ///   Is administer action draft available.
        /// </summary>
        /// <returns>true if the operation is available, false otherwise.</returns>
        public static async Task<bool> IsAdministerActionDraftAvailable() =>
            await AdministerActionDraftRepository.Instance.GetAdministerActionDraftById(null)
                                                 .IsAvailableAsync();

        /// <summary>
        /// Checks whether the supplemental product indication variant of adding a prescription from
        /// a template exists on the back end. The call is only built to probe availability, so
        /// every argument is null and it is never executed.
        /// </summary>
        public static async Task<bool> IsSupplementalProductIndicationAvailable() =>
            await PrescriptionRepository.Instance.AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc(null, null, null, null, null)
                                        .IsAvailableAsync();

        /// <summary>
        ///   Is add prescription draft from template available.
        /// </summary>
        /// <returns>
        ///   true if the operation is available, false otherwise.
        /// </returns>
        public static async Task<bool> IsAddPrescriptionDraftFromTemplateAvailable() =>
            await PrescriptionDraftRepository.Instance.AddPrescriptionDraftFromTemplate(null)
                                             .IsAvailableAsync();

        /// <summary>
        ///   Is get active and planned prescriptions service call available.
        /// </summary>
        /// <returns>true if the operation is available, false otherwise.</returns>
        public static async Task<bool> IsGetActiveAndPlannedPrescriptionsServiceCallAvailable() =>
            await PrescriptionRepository.Instance.GetActiveAndPlannedPrescriptions()
                                        .IsAvailableAsync();
    }
}
