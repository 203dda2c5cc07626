namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Holds the icons that are used these ViewModels
    /// </summary>
    internal class Icons
    {
        /// <summary>
        /// Icon used for creating an appointment
        /// </summary>
        public const string AppointmentCreate = "{2C4115C0-5465-4649-9FD8-EA8795ADFAAC}";

        /// <summary>
        /// Icon used for editing an appointment
        /// </summary>
        public const string AppointmentEdit = "{91E88CDD-E8DA-4FB9-8E0B-492604258FDE}";

        /// <summary>
        /// Icon used for cancelling an appointment
        /// </summary>
        public const string AppointmentCancel = "{1CF6161C-99A7-4E19-88FD-869D5D30ADB3}";

        /// <summary>
        /// Icon used for authorizing appointments as complete
        /// </summary>
        public const string AuthorizeAppointmentComplete = "{266848D1-C065-4A66-81A6-30634606BF34}";

        /// <summary>
        /// Icon used for authorizing appointments as incomplete
        /// </summary>
        public const string AuthorizeAppointmentInComplete = "{B57E3218-26C1-4A47-8467-5356CE068F47}";

        /// <summary>
        /// Icon used for showing the qr code of a ticket appointment.
        /// </summary>
        public const string QrCode = "{EAFD85EB-6B0C-408C-8611-A09398DC5C79}";

        /// <summary>
        /// Icon used for downloading an appointment.
        /// </summary>
        public const string Download = "{2C149320-3A8D-48C9-B8AB-E568AA860F8A}";
    }
}
