namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// Names of the medication data templates the service calls ask the server for.
    /// </summary>
    public static class DataTemplateNames
    {
        /// <summary>
        /// The DateDefinitionDataTemplate data template.
        /// </summary>
        public const string DateDefinitionDataTemplate = nameof(DateDefinitionDataTemplate);

        /// <summary>
        /// The DateDefinitionLinkDataTemplate data template.
        /// </summary>
        public const string DateDefinitionLinkDataTemplate = nameof(DateDefinitionLinkDataTemplate);

        /// <summary>
        /// The MedicationPrescriptionDataTemplate data template.
        /// </summary>
        public const string MedicationPrescriptionDataTemplate = nameof(MedicationPrescriptionDataTemplate);

        /// <summary>
        /// The PrescriptionDraftEditDataTemplate data template.
        /// </summary>
        public const string PrescriptionDraftEditDataTemplate = nameof(PrescriptionDraftEditDataTemplate);
    }
}
