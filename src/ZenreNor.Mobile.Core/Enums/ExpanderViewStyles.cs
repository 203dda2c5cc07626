namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Options for the expander view style.
    /// </summary>
    public enum ExpanderViewStyles
    {
        /// <summary>
        /// Expander style.
        /// </summary>
        Expander,

        /// <summary>
        /// Widget style.
        /// </summary>
        Widget,
        Collapsed,
    }
}
