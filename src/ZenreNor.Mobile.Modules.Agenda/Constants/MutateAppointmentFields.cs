namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.MutateAppointment domain in BE field names
    /// </summary>
    internal class MutateAppointmentFields
    {
        /// <summary>
        /// Value of the 'VoldaanBoolean' field
        /// </summary>
        public const string CompleteBoolean = "VoldaanBoolean";

        /// <summary>
        /// Value of the 'Voldaan' field
        /// </summary>
        public const string Complete = "Voldaan";

        /// <summary>
        /// Value of the 'Aankomsttijd' field
        /// </summary>
        public const string ArrivalTime = "Aankomsttijd";

        /// <summary>
        /// Value of the 'Vertrektijd' field
        /// </summary>
        public const string DepartureTime = "Vertrektijd";

        /// <summary>
        /// Value of the 'RedenMutatie' field
        /// </summary>
        public const string MutationReason = "RedenMutatie";

        /// <summary>
        /// Value of the 'appointmentId' cache path
        /// </summary>
        public const string CacheAppointmentId = "appointmentId";

        /// <summary>
        /// Value of the 'dateTime' cache path
        /// </summary>
        public const string CacheDateTime = "dateTime";

        /// <summary>
        /// Value of the 'cancelReasonId' cache path
        /// </summary>
        public const string CacheCancelReasonId = "cancelReasonId";
    }
}
