namespace ZenreNor.Mobile.Modules.Medication
{
    /// <summary>
    ///   Class MedicationSettings.
    /// </summary>
    public class MedicationSettings
    {
        /// <summary>
        ///   Gets or sets a value indicating whether this instance is VMO enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is VMO enabled; otherwise, <c>false</c>.</value>
        public static bool IsVMOEnabled { get; set; } = false;
    }
}
