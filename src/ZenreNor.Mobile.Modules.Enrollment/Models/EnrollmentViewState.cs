namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <summary>
    /// The steps of the QR enrollment flow that the request enrollment screen shows.
    /// </summary>
    public enum EnrollmentViewState
    {
        /// <summary>
        /// The explanation with the scan command; also the state after a failed attempt.
        /// </summary>
        Introduction,

        /// <summary>
        /// The access code has been scanned.
        /// </summary>
        ScanBarcode,

        /// <summary>
        /// The enrollment request is being sent and checked.
        /// </summary>
        ValidatingEnrollment,

        /// <summary>
        /// The enrollment is stored; the welcome text and the log-on command are shown.
        /// </summary>
        EnrollmentSucceeded
    }
}
