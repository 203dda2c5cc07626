namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Constants
{
    /// <summary>
    /// This class contains constants for the appointment types.
    /// </summary>
    public static class AppointmentTypes
    {
        /// <summary>
        /// This constant describes that the appointment type is blockade.
        /// </summary>
        public const string Blockade = "X";

        /// <summary>
        /// If the appointment type equals this constant, then the appointment is a
        /// group appointment, which means it is a conference of some sort. This
        /// appointment will have linked appointments.
        /// </summary>
        public const string Group = "G";
    }

    /// <summary>
    /// This class contains constants for the supported data object classes.
    /// These are used to differentiate between linked appointments and linked
    /// surgical procedures in the <see cref="IPlanObject" /> data object. 
    /// </summary>
    public static class SupportedPlanObjects
    {
        /// <summary>
        /// Represents the appointment class of a data object.
        /// </summary>
        public const string Appointment = "AGENDA_AFSPRAAK";
        
        /// <summary>
        /// Represents the surgical procedures class of a data object. 
        /// </summary>
        public const string SurgicalProcedure = "OK_OKINFO";

        /// <summary>
        /// Represents the MDC procedures class of a data object.
        /// </summary>
        public const string MDC = "MDC_REGISTRATION";
    }
}
