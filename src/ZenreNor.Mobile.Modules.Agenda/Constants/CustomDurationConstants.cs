namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the constants for the custom duration of homecare appointment mutation builder
    /// </summary>
    internal class CustomDurationConstants
    {
        //Should not be changed, was part of an earlier version of 2022.
        #pragma warning disable S2223 // Non-constant static fields should not be visible

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that the duration of a homecare appointment has no value.
        /// </summary>
        public static int FaultyDuration = 0;

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that the homecare appointment duration has its default time.
        /// </summary>
        public static int DefaultDuration = 10;

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that the minimum duration of a homecare appointment is one minute.
        /// </summary>
        public static int Min = 1;

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that the maximum value of a homecare appointment duration is 200 minutes.
        /// </summary>
        public static int Max = 200;

        /// <summary>
        /// This value should not be altered.
        /// Was used to indicate that the duration of a homecare appointment has its intervals of 5 minutes.
        /// </summary>
        public static int Interval= 5;

        #pragma warning restore S2223 // Non-constant static fields should not be visible
    }
}
