namespace ZenreNor.Mobile.Modules.Lab.Classes
{
    /// <summary>
    /// Describes the style of a lab test limit. Could be unknown, bigger than, smaller than or within a range.
    /// </summary>
    public enum LimitStyle
    {
        /// <summary>
        /// The parser only sets Unknown, BiggerThan, SmallerThan or Range; None is never assigned
        /// there.
        /// </summary>
        Unknown = 0,
        None,
        BiggerThan,
        SmallerThan,
        Range
    }
}
