namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the constants for the AppointmentType.
    /// </summary>
    internal class AppointmentTypeConstants
    {
        //Should not be changed, was part of an earlier version of 2022.
        #pragma warning disable S2223 // Non-constant static fields should not be visible

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that an appointment is not complete.
        /// </summary>
        public static string STR_AppointmentNotComplete = "N";

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that an appointment is complete.
        /// </summary>
        public static string STR_AppointmentIsComplete = "J";

        #pragma warning restore S2223 // Non-constant static fields should not be visible
    }
}
