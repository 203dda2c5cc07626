namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// A set of class identifiers for the BE Domains
    /// </summary>
    internal class ClassIds
    {
        /// <summary>
        /// Agenda appointment logicclass id
        /// </summary>
        public const string Appointment = "AGENDA_AFSPRAAK";

        /// <summary>
        /// Agenda appointment slot logicclass id
        /// </summary>
        public const string AppointmentSlot = "AGENDA_AFSPRAAKSLOT";

        /// <summary>
        /// Agenda waiting list appointment logicclass id
        /// </summary>
        public const string WaitingListAppointment = "AGENDA_COMBINAT";

        /// <summary>
        /// Agenda appointment mutation reason logicclass id
        /// </summary>
        public const string AppointmentMutationReason = "AGENDA_MUTATIEREDEN";

        /// <summary>
        /// Agenda subagenda logicclass id
        /// </summary>
        public const string Subagenda = "AGENDA_SUBAGEND";

        /// <summary>
        /// Agenda agenda logicclass id
        /// </summary>
        public const string Agenda = "AGENDA_AGENDA";

        /// <summary>
        /// Agenda homecare activities overview logicclass id
        /// </summary>
        public const string HomecareActivitiesOverview = "AGENDA_HCACTOVERVIEW";

        /// <summary>
        /// Agenda appointment code logicclass id
        /// </summary>
        public const string AppointmentCode = "AGENDA_AFSPCODE";

        /// <summary>
        /// Agenda subagenda location map logicclass id.
        /// </summary>
        public const string SubagendaLocationMap = "AGENDA_SUBAGLOKMAP";

        /// <summary>
        /// Agenda Settings logicclass id.
        /// </summary>
        public const string AgendaSettings = "AGENDA_SETTINGS";

        /// <summary>
        /// Program logicclass id
        /// </summary>
        public const string Program = "RP_PROGRAM";

        /// <summary>
        /// Program part logicclass id
        /// </summary>
        public const string ProgramPart = "RP_PROGRAMPART";

        /// <summary>
        /// Program blueprint logicclass id
        /// </summary>
        public const string ProgramBlueprint = "RP_PROGRAMBLUEPRINT";

        /// <summary>
        /// Staff contract logicclass id
        /// </summary>
        public const string Contract = "STAFF_CONTRACT";

        /// <summary>
        /// Location logicclass id
        /// </summary>
        public const string Location = "CSZISLIB_LOCATION";

        /// <summary>
        /// CSZISLIB_ARTS logicclass id
        /// </summary>
        public const string Physician = "CSZISLIB_ARTS";

        /// <summary>
        /// EPISODE_DBCPER logicclass id
        /// </summary>
        public const string DBC = "EPISODE_DBCPER";
    }
}
