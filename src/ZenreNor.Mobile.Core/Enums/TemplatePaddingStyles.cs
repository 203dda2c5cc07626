namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Options for the template padding style.
    /// </summary>
    public enum TemplatePaddingStyles
    {
        /// <summary>
        /// No template padding.
        /// </summary>
        None,

        /// <summary>
        /// Default template padding.
        /// </summary>
        Default,

        /// <summary>
        /// Large template padding.
        /// </summary>
        Large,

        /// <summary>
        /// Small template padding.
        /// </summary>
        Small,

        /// <summary>
        /// Early padding meant for widgets.
        /// </summary>
        Widget,
        FormsDefault,
        PageContent,
        PageHorizontalOnly,
        PageVerticalOnly,
        TightPageContent,
    }
}
