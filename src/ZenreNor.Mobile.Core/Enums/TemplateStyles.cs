namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Enumeration of template styles used by mobile applications.
    /// </summary>
    public enum TemplateStyles
    {
        /// <summary>
        /// Indicates that a default template style is required.
        /// </summary>
        Default,

        /// <summary>
        /// Indicates that the template represents a list item.
        /// </summary>
        ItemStyle,

        /// <summary>
        /// Indicates the the template represents a list item which has an additional content element.
        /// </summary>
        ItemWithContentStyle,

        /// <summary>
        /// PatientSelection style.
        /// </summary>
        PatientSelectionStyle,

        /// <summary>
        /// GroupHeaderTitle style (for title used in multiple groups).
        /// </summary>
        GroupHeaderTitleStyle,

        /// <summary>
        /// Template style for template available on top of the view
        /// </summary>
        TopViewStyle,
        TitleDetail,
    }
}
