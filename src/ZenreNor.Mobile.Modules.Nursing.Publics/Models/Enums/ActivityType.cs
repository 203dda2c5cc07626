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
        Appointment,

        /// <summary>
        /// Protocol.
        /// </summary>
        Protocol,

        /// <summary>
        /// Observation; the enum default, the same value as <see cref="Unknown"/>, which an
        /// activity holds until its type has been read.
        /// </summary>
        Observation = Unknown
    }
}
