namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;

    /// <summary>
    /// Attribute for configuring patient-context Required and AllowPatientMismatch
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public sealed class HiXPatientRequiredAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public HiXPatientRequiredAttribute()
        {
            // Without arguments the attribute demands a patient. Use the other constructor to pick
            // another HiXPatientRequiredType.
            PatientRequired = HiXPatientRequiredType.Required;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public HiXPatientRequiredAttribute(HiXPatientRequiredType patientRequired)
        {
            // Any HiXPatientRequiredType value is stored as given, without checking.
            PatientRequired = patientRequired;
        }

        /// <summary>
        /// Gets or sets the HiXPatientRequired.
        /// </summary>
        public HiXPatientRequiredType PatientRequired { get; set; }
    }
}
