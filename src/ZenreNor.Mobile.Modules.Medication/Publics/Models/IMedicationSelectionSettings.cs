namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// Which medication of the patient is selected.
    /// </summary>
    public interface IMedicationSelectionSettings
    {
        /// <summary>
        /// Whether active medication is selected.
        /// </summary>
        bool IncludeActiveMedication { get; }

        /// <summary>
        /// Whether planned medication is selected.
        /// </summary>
        bool IncludePlannedMedication { get; }

        /// <summary>
        /// Whether stopped medication is selected.
        /// </summary>
        bool IncludeStoppedMedication { get; }

        /// <summary>
        /// Whether finished medication is selected.
        /// </summary>
        bool IncludeFinishedMedication { get; }
    }
}
