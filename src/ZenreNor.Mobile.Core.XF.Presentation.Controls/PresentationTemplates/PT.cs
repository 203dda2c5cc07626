using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.PresentationTemplates
{
    /// <summary>
    ///     Attached properties that tell a view which presentation templates to use: the view type
    ///     and the context of the templates.
    /// </summary>
    public static class PT
    {
        /// <summary>
        ///     The view type of the presentation templates, or null for the view's default.
        /// </summary>
        public static readonly BindableProperty ViewTypeProperty =
            BindableProperty.CreateAttached("ViewType", typeof(PresentationTemplateViewType?), typeof(PT), null);

        /// <summary>
        ///     The context of the presentation templates, or null for none.
        /// </summary>
        public static readonly BindableProperty ContextProperty =
            BindableProperty.CreateAttached("Context", typeof(string), typeof(PT), null);

        /// <summary>
        ///     Gets the view type of the presentation templates of the view.
        /// </summary>
        public static PresentationTemplateViewType? GetViewType(BindableObject view) => (PresentationTemplateViewType?)view.GetValue(ViewTypeProperty);

        /// <summary>
        ///     Sets the view type of the presentation templates of the view.
        /// </summary>
        public static void SetViewType(BindableObject view, PresentationTemplateViewType? value) => view.SetValue(ViewTypeProperty, value);

        /// <summary>
        ///     Gets the context of the presentation templates of the view.
        /// </summary>
        public static string GetContext(BindableObject view) => (string)view.GetValue(ContextProperty);

        /// <summary>
        ///     Sets the context of the presentation templates of the view.
        /// </summary>
        public static void SetContext(BindableObject view, string value) => view.SetValue(ContextProperty, value);
    }
}
