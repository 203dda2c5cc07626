namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the Agenda.IndirecteTijd domain in BE field names
    /// </summary>
    internal class IndirectTimeFields
    {
        /// <summary>
        /// Value of the 'Memo' field
        /// </summary>
        public const string Memo = "Memo";

        /// <summary>
        /// Value of the 'Datum' field
        /// </summary>
        public const string Date = "Datum";

        /// <summary>
        /// Value of the 'Tijd' field
        /// </summary>
        public const string Time = "Tijd";

        /// <summary>
        /// Value of the 'BeginDatumTijd' field
        /// </summary>
        public const string StartDateTime = "BeginDatumTijd";

        /// <summary>
        /// Value of the 'EindTijd' field
        /// </summary>
        public const string EndTime = "EindTijd";

        /// <summary>
        /// Value of the 'PlanObject.EndDateTimePlan' field
        /// </summary>
        public const string PlanObjectEndDateTimePlan = "PlanObject.EndDateTimePlan";

        /// <summary>
        /// Value of the 'Duur' field
        /// </summary>
        public const string Duration = "Duur";

        /// <summary>
        /// Value of the 'RedenMutatieID' field
        /// </summary>
        public const string MutationReasonID = "RedenMutatieID";

        /// <summary>
        /// Value of the 'Omschrijving' field
        /// </summary>
        public const string Description = "Omschrijving";

        /// <summary>
        /// Value of the 'AfspraakTypeID' field
        /// </summary>
        public const string AppointmentTypeID = "AfspraakTypeID";

        /// <summary>
        /// Value of the 'executerId' cache path
        /// </summary>
        public const string CacheExecuterId = "executerId";
        /// <summary>
        /// Value of the 'mutationReasonId' cache path
        /// </summary>
        public const string CacheMutationReasonId = "mutationReasonId";

        /// <summary>
        /// Value of the 'startDateTime' cache path
        /// </summary>
        public const string CacheStartDateTime = "startDateTime";

        /// <summary>
        /// Value of the 'endDateTime' cache path
        /// </summary>
        public const string CacheEndDateTime = "endDateTime";

        /// <summary>
        /// Value of the 'description' cache path
        /// </summary>
        public const string CacheDescription = "description";

        /// <summary>
        /// Value of the 'memo' cache path
        /// </summary>
        public const string CacheMemo = "memo";

        /// <summary>
        /// Value of the 'dataTemplate' cache path
        /// </summary>
        public const string CacheDatatemplate = "dataTemplate";

        /// <summary>
        /// Value of the 'appointmentId' cache path
        /// </summary>
        public const string CacheAppointmentId = "appointmentId";
    }
}
