namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;

    /// <summary>
    /// Lets Hi-X set the patient context based on the the argument value
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    public sealed class HiXPatientOptionalAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public HiXPatientOptionalAttribute()
        {
            // Marking a member is enough to make the patient optional, and the flag can still be
            // set to false in the attribute usage.
            PatientOptional = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [patient optional].
        /// </summary>
        /// <value>
        /// <c>true</c> if [patient optional]; otherwise, <c>false</c>.
        /// </value>
        public bool PatientOptional { get; set; }
    }
}
