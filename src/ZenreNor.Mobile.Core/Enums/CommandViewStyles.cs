namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Options for the command view style.
    /// </summary>
    public enum CommandViewStyles
    {
        /// <summary>
        /// Default command view style.
        /// </summary>
        Default,

        /// <summary>
        /// Button command view style.
        /// </summary>
        Button,

        /// <summary>
        /// No command view style.
        /// </summary>
        None,
        ImageOnly,
    }
}
