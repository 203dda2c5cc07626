using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils
{
    /// <summary>
    /// Makes views from data templates.
    /// </summary>
    public static class DataTemplateExtensions
    {
        /// <summary>
        /// Makes the view of the template (selected for the binding context when the template is a
        /// selector) with the binding context.
        /// </summary>
        /// <param name="container">The element the view is made for.</param>
        /// <param name="template">The template, or a <see cref="DataTemplateSelector"/>.</param>
        /// <param name="bindingContext">The binding context of the view.</param>
        /// <returns>The view, or null when there is no template.</returns>
        public static View CreateViewFromDataTemplate(this BindableObject container, DataTemplate template, object bindingContext)
        {
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(bindingContext, container);
            }

            if (!(template?.CreateContent() is View view))
            {
                return null;
            }

            view.BindingContext = bindingContext;
            return view;
        }
    }
}
