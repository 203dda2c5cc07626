namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.AgendaAutorisatiePatientAfspraken domain in BE field names
    /// </summary>
    internal class AuthorizationPatientAppointmentFields
    {
        /// <summary>
        /// Value of the 'DBC' field
        /// </summary>
        public const string DBC = "DBC";

        /// <summary>
        /// Value of the 'Agenda' field
        /// </summary>
        public const string Agenda = "Agenda";

        /// <summary>
        /// Value of the 'RedenAutorisatie' field
        /// </summary>
        public const string AuthorizationReason = "RedenAutorisatie";

        /// <summary>
        /// Value of the 'AanvragendArts' field
        /// </summary>
        public const string RequestingPhysician = "AanvragendArts";

        /// <summary>
        /// Value of the 'VoldaanBoolean' field
        /// </summary>
        public const string CompleteBoolean = "VoldaanBoolean";
    }
}
