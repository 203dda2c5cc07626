namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    /// <summary>
    /// Holds all virtual field names which are used in the ProblemRegistration object.
    /// </summary>
    internal class ProblemRegistrationFields {
        /// <summary>
        /// This is the field name that marks a problem registration as stopped.
        /// </summary>
        public const string IsStopped = "IsStopped";
    }
}
