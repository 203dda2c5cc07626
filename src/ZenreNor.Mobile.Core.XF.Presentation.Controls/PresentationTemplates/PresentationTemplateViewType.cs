 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates
{
    /// <summary>
    ///     Provides a list of possible presentationtemplate viewtypes used for binding the file
    ///     containing a presentation template.
    /// </summary>
    public enum PresentationTemplateViewType
    {
        /// <summary>
        ///     Collection viewtype.
        /// </summary>
        Collection,

        /// <summary>
        ///     Object viewtype.
        /// </summary>
        Object,

        /// <summary>
        ///     Widget viewtype.
        /// </summary>
        Widget,

        /// <summary>
        ///     List viewtype.
        /// </summary>
        List,

        /// <summary>
        ///     Grid viewtype.
        /// </summary>
        Grid,

        /// <summary>
        ///     Forms viewtype: the template of a single object shown as a form.
        /// </summary>
        FormsView
    }
}
