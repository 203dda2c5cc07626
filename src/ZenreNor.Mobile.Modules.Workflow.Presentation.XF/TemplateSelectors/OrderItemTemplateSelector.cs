using Xamarin.Forms;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Workflow.Publics.Services;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// Used in XAML to indicate what <see cref="DataTemplate"/> to use for an Order ItemsControl.
    /// </summary>
    internal class OrderItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// When implemented in a derived class, returns a <see cref="T:Xamarin.Forms.DataTemplate" /> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select a template.</param>
        /// <param name="container">The object to which the template will be bound.</param>
        /// <returns>
        /// Returns a <see cref="T:Xamarin.Forms.DataTemplate" /> to use, based on custom logic.
        /// </returns>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The lookup is keyed on the exact runtime type of the item, so a null item throws
            // here. Types are registered through IOrderDataTemplateService, as the presentation
            // module does for IViewViewModelPairWrapper.
            object template = ServiceLocator.Default.GetService<IOrderDataTemplateService>().GetDataTemplate(item.GetType());

            // A registered selector is delegated to, so one registration can still choose between
            // several templates per item.
            if (template is DataTemplateSelector)
            {
                return ((DataTemplateSelector)template).SelectTemplate(item, container);
            }

            // Anything that is neither a selector nor a DataTemplate, such as an unregistered
            // type, yields null.
            return template as DataTemplate;
        }
    }
}
