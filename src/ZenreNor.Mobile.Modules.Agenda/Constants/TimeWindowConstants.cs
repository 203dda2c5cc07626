namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the constants for the time windows in a homecare appointment.
    /// </summary> 
    internal class TimeWindowConstants
    {
        //Should not be changed, was part of an earlier version of 2022.
        #pragma warning disable S2223 // Non-constant static fields should not be visible

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that -10 minutes from the current time.
        /// </summary>
        public static int TimeWindowMinimum = -10;

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that 10 minutes from the current time.
        /// </summary>
        public static int TimeWindowMaximum = 10;

        #pragma warning restore S2223 // Non-constant static fields should not be visible
    }
}
