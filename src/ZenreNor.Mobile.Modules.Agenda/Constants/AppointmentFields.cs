namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.Appointment domain in BE field names
    /// </summary>
    internal class AppointmentFields
    {
        /// <summary>
        /// Value of the 'IsOuderGroepsAfspraak' field
        /// </summary>
        public const string IsParentGroupAppointment = "IsOuderGroepsAfspraak";

        /// <summary>
        /// Value of the 'IsGroepsafspraak' field
        /// </summary>
        public const string IsGroupAppointment = "IsGroepsafspraak";

        /// <summary>
        /// Value of the 'IsMultiResource' field
        /// </summary>
        public const string IsMultiResource = "IsMultiResource";

        /// <summary>
        /// Value of the 'IsCombinatieAfspraak' field
        /// </summary>
        public const string IsCombinationAppointment = "IsCombinatieAfspraak";

        /// <summary>
        /// Value of the 'Memo' field
        /// </summary>
        public const string Memo = "Memo";

        /// <summary>
        /// Value of the 'Omschrijving' field
        /// </summary>
        public const string Description = "Omschrijving";

        /// <summary>
        /// Value of the 'AfspraakCode' field
        /// </summary>
        public const string AppointmentCode = "AfspraakCode";

        /// <summary>
        /// Value of the 'AfspraakTypeID' field
        /// </summary>
        public const string AppointmentTypeID = "AfspraakTypeID";

        /// <summary>
        /// Value of the 'Agenda' field
        /// </summary>
        public const string Agenda = "Agenda";

        /// <summary>
        /// Value of the 'Subagenda' field
        /// </summary>
        public const string Subagenda = "Subagenda";

        /// <summary>
        /// Value of the 'AgendaLocation' field
        /// </summary>
        public const string Location = "AgendaLocation";

        /// <summary>
        /// Value of the 'AanvragendArts' field
        /// </summary>
        public const string RequestingPhysician = "AanvragendArts";

        /// <summary>
        /// Value of the 'Datum' field
        /// </summary>
        public const string Date = "Datum";

        /// <summary>
        /// Value of the 'Tijd' field
        /// </summary>
        public const string Time = "Tijd";

        /// <summary>
        /// Value of the 'Agenda.AgendaInstellingen' path
        /// </summary>
        public const string AgendaSettings = "Agenda.AgendaInstellingen";

        /// <summary>
        /// Value of the 'Geautoriseerd' field
        /// </summary>
        public const string Authorized = "Geautoriseerd";

        /// <summary>
        /// Value of the 'PlanObject.StartDatePlan' field
        /// </summary>
        public const string StartDatePlan = "PlanObject.StartDatePlan";

        /// <summary>
        /// Value of the 'PlanObject.StartTimePlan' field
        /// </summary>
        public const string StartTimePlan = "PlanObject.StartTimePlan";

        /// <summary>
        /// Value of the 'PlanObject.EndDatePlan' field
        /// </summary>
        public const string EndDatePlan = "PlanObject.EndDatePlan";

        /// <summary>
        /// Value of the 'PlanObject.EndTimePlan' field
        /// </summary>
        public const string EndTimePlan = "PlanObject.EndTimePlan";
    }
}
