namespace ZenreNor.Mobile.Core.Constants
{
    /// <summary>
    /// Enrollment constants.
    /// </summary>
    public static class EnrollmentConstants
    {
        /// <summary>
        /// Platform independend string identificator for Device enrollment user id.
        /// </summary>
        public const string DeviceEnrollmentUserId = "DeviceEnrollment";

        /// <summary>
        /// Platform dependend string identificator for Device enrollment user id such as for Device enrollment user when used under CALLdata and CarePortal on Ios or Android and used name normally in NL locale.
        /// </summary>
        internal const string DeviceEnrollmentUserIdOldValueNL = "Toestel-inschrijving";

        /// <summary>
        /// Platform dependend string identificator for Device enrollment user id such as for Device enrollment user when used under Mobile on Android and used name normally in EN locale.
        /// </summary>
        internal const string DeviceEnrollmentUserIdOldValueEN = "Device enrollment";
    }
}
