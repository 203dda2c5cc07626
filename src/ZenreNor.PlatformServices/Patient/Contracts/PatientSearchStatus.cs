namespace ZenreNor.PlatformServices.Patient.Contracts
{
    /// <summary>
    /// Defines the status of Patient searches.
    /// </summary>
    public enum PatientSearchStatus
    {
        /// <summary>
        /// The Patient search failed.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// The Patient search succeeded.
        /// </summary>
        Success = 1
    }
}
