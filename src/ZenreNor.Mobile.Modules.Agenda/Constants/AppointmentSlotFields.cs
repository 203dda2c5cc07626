namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.AppointmentSlot domain in BE field names
    /// </summary>
    internal class AppointmentSlotFields
    {
        /// <summary>
        /// Value of the 'Datum' field
        /// </summary>
        public const string Date = "Datum";

        /// <summary>
        /// Value of the 'Tijd' field
        /// </summary>
        public const string Time = "Tijd";

        /// <summary>
        /// Value of the 'Afspraak.Afspraaknummer' field
        /// </summary>
        public const string AppointmentNumber = "Afspraak.Afspraaknummer";

        /// <summary>
        /// Value of the 'PositieTypeID' field
        /// </summary>
        public const string PositionTypeId = "PositieTypeID";

        /// <summary>
        /// Value of the 'PositieType' field
        /// </summary>
        public const string PositionType = "PositieType";

        /// <summary>
        /// Value of the 'Afspraak' field
        /// </summary>
        public const string Appointment = "Afspraak";

        /// <summary>
        /// Value of the 'PatientListName' field
        /// </summary>
        public const string PatientListName = "PatientListName";

        /// <summary>
        /// Value of the 'SubAgendaName' field
        /// </summary>
        public const string SubAgendaName = "SubAgendaName";

        /// <summary>
        /// Value of the 'Afspraak.IsOuderGroepsAfspraak' field
        /// </summary>
        public const string IsParentGroupAppointment = "Afspraak.IsOuderGroepsAfspraak";

        /// <summary>
        /// Value of the 'ProgramOrLocationDescription' field
        /// </summary>
        public const string ProgramOrLocationDescription = "ProgramOrLocationDescription";
    }
}
