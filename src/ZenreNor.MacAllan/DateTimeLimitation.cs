namespace ZenreNor.MacAllan
{
    /// <summary>
    /// This enumeration is used to change the behavior for DateTime values, by default the full DateTime is used.
    /// </summary>
    public enum DateTimeLimitation
    {
        /// <summary>
        /// The full DateTime is used.
        /// </summary>
        None,

        /// <summary>
        /// Only the time part of DateTime is used.
        /// </summary>
        OnlyTime,

        /// <summary>
        /// Only the date part of DateTime is used.
        /// </summary>
        OnlyDate,
    }
}
