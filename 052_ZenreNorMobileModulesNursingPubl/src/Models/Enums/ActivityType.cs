namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums
{
    /// <summary>
    /// Type of the activity in a nursing plan task.
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Order.
        /// </summary>
        Order,

        /// <summary>
        /// Note.
        /// </summary>
        Note,

        /// <summary>
        /// Appointment.
        /// </summary>
        Appointment
    }
}
