namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// Names of the medication application views, below the application view folder.
    /// </summary>
    public static class ApplicationViewNames
    {
        /// <summary>
        /// The MedicationDateDefinition view.
        /// </summary>
        public const string MedicationDateDefinition = nameof(MedicationDateDefinition);

        /// <summary>
        /// The MedicationDateDefinitionLink view.
        /// </summary>
        public const string MedicationDateDefinitionLink = nameof(MedicationDateDefinitionLink);

        /// <summary>
        /// The PatientMedication view.
        /// </summary>
        public const string PatientMedication = nameof(PatientMedication);

        /// <summary>
        /// The PrescriptionDraftEdit view.
        /// </summary>
        public const string PrescriptionDraftEdit = nameof(PrescriptionDraftEdit);
    }
}
