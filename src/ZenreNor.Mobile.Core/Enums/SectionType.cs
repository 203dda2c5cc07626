namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Options for the section type.
    /// </summary>
    public enum SectionType
    {
        /// <summary>
        /// Group section.
        /// </summary>
        Group,

        /// <summary>
        /// Large section.
        /// </summary>
        Large,

        /// <summary>
        /// Extra large section.
        /// </summary>
        ExtraLarge,

        /// <summary>
        /// Scrollable section
        /// </summary>
        Scrollable,
        Normal,
        Separated,
        SeparatedExtraLarge,
    }
}
