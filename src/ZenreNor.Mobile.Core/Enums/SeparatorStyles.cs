namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Options for the separator style.
    /// </summary>
    public enum SeparatorStyles
    {
        /// <summary>
        /// Default separator style.
        /// </summary>
        Default,

        /// <summary>
        /// Full separator style.
        /// </summary>
        Full,

        /// <summary>
        /// No separator style.
        /// </summary>
        None,
    }
}
