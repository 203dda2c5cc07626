namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates
{
    /// <summary>
    ///     The data of a presentation template: the XAML of the template and what it is bound to.
    /// </summary>
    public class PresentationTemplateData
    {
        /// <summary>
        ///     Gets or sets the class id the template is bound to.
        /// </summary>
        public string ClassId { get; set; }

        /// <summary>
        ///     Gets or sets the view type the template is bound to.
        /// </summary>
        public PresentationTemplateViewType ViewType { get; set; }

        /// <summary>
        ///     Gets or sets the context the template is bound to, or null for any context.
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        ///     Gets or sets the XAML of the template.
        /// </summary>
        public string Xaml { get; set; }
    }
}
