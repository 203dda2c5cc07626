namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.WaitingListAppointment domain in BE field names
    /// </summary>
    internal class WaitingListAppointmentFields
    {
        /// <summary>
        /// Value of the 'AanmeldDatum' field
        /// </summary>
        public const string RegistrationDateTime = "AanmeldDatum";
    }
}
