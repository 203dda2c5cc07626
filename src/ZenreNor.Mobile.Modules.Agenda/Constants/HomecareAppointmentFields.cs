namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.HomecareAppointment domain in BE field names.
    /// </summary>
    internal class HomecareAppointmentFields
    {
        /// <summary>
        /// Value of the 'Aankomsttijd' field
        /// </summary>
        public const string ArrivalTime = "Aankomsttijd";

        /// <summary>
        /// Value of the 'Vertrektijd' field
        /// </summary>
        public const string DepartureTime = "Vertrektijd";

        /// <summary>
        /// Value of the 'Voldaan' field
        /// </summary>
        public const string Complete = "Voldaan";

        /// <summary>
        /// Value of the 'Patient.IsBirthday' field
        /// </summary>
        public const string IsBirthday = "Patient.IsBirthday";

        /// <summary>
        /// Value of the 'Patient.GeboorteDatum' field
        /// </summary>
        public const string BirthDate = "Patient.GeboorteDatum";

        /// <summary>
        /// Value of the HomecareAppointment 'UitvoerendArtsId' field
        /// </summary>
        public const string PhyisicianId = "UitvoerendArtsId";

        /// <summary>
        /// Value of the HomecareAppointment 'RegisterCancelReason' path
        /// </summary>
        public const string RegisterCancelReason = "Agenda.AgendaInstellingen.RegistrerenRedenNietVoldaan";

        /// <summary>
        /// Value of the HomecareAppointment 'Datum' field
        /// </summary>
        public const string Date = "Datum";

        /// <summary>
        /// Value of the HomecareAppointment 'AfspraakTypeID' field
        /// </summary>
        public const string AppointmentTypeId = "AfspraakTypeID";

        /// <summary>
        /// Value of the HomecareAppointment 'Omschrijving' field
        /// </summary>
        public const string Description = "Omschrijving";

        /// <summary>
        /// Value of the HomecareAppointment 'Memo' field
        /// </summary>
        public const string Memo = "Memo";

        /// <summary>
        /// Value of the HomecareAppointment 'BeginDatumTijd' field
        /// </summary>
        public const string StartDateTime = "BeginDatumTijd";

        /// <summary>
        /// Value of the HomecareAppointment 'PlanObject.EndDateTimePlan' field
        /// </summary>
        public const string EndDateTime = "PlanObject.EndDateTimePlan";

        /// <summary>
        /// Value of the HomecareAppointment 'EindTijd' field
        /// </summary>
        public const string EndTime = "EindTijd";

        /// <summary>
        /// Value of the HomecareAppointment 'Duur' field
        /// </summary>
        public const string Duration = "Duur";

        /// <summary>
        /// Value of the HomecareAppointment 'RedenMutatieID' field
        /// </summary>
        public const string MutationReasonId = "RedenMutatieID";
    }
}
