using ZenreNor.Mobile.Modules.Medication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a class with medication overview settings.
    /// </summary>
    public class MedicationSelectionSettings : IMedicationSelectionSettings
    {
        /// <summary>
        /// Gets or sets if the active medications should be retrieved.
        /// </summary>
        public bool IncludeActiveMedication { get; set; }

        /// <summary>
        /// Gets or sets if the planned medications should be retrieved.
        /// </summary>
        public bool IncludePlannedMedication { get; set; }

        /// <summary>
        /// Gets or sets if the stopped medications should be retrieved.
        /// </summary>
        public bool IncludeStoppedMedication { get; set; }

        /// <summary>
        /// Gets or sets if the finished medications should be retrieved.
        /// </summary>
        public bool IncludeFinishedMedication { get; set; }
    }
}
