namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.TimeSlot domain in BE field names
    /// </summary>
    internal class TimeSlotFields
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
        /// Value of the 'Subagenda' field
        /// </summary>
        public const string Subagenda = "Subagenda";

        /// <summary>
        /// Value of the 'Duur' field
        /// </summary>
        public const string Duration = "Duur";

        /// <summary>
        /// Value of the 'AgendaLocation' field
        /// </summary>
        public const string Location = "AgendaLocation";

        /// <summary>
        /// Value of the 'AfspraakCodes' field
        /// </summary>
        public const string AppointmentCodes = "AfspraakCodes";
    }
}
