using Xamarin.Forms;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.TemplateSelectors
{
    /// <summary>
    /// This <see cref="DataTemplateSelector"/> will select the specific <see cref="DataTemplate"/> for the given <see cref="ISimpleOrderItem"/>.
    /// </summary>
    internal class SimpleOrderItemTemplateSelector : DataTemplateSelector
    {
        #region Dependency Properties

        #region NormalDefinitionTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used when the <see cref="ISimpleOrderItem"/> contains a <see cref="ISimpleOrderDefinition"/> and no <see cref="ISimpleOrder"/>.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate NormalDefinitionTemplate { get; set; }
        #endregion

        #region FreeTextDefinitionTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used when the <see cref="ISimpleOrderItem"/> contains a <see cref="ISimpleOrderDefinition"/> that <see cref="IOrderDefinition.HasFreeDescription"/> and no <see cref="ISimpleOrder"/>.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate FreeTextDefinitionTemplate { get; set; }
        #endregion

        #region UnsupportedTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used when the <see cref="ISimpleOrderItem"/> contains a <see cref="ISimpleOrder"/>.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate UnsupportedTemplate { get; set; }
        #endregion

        #region AdvancedDefinitionTemplate
        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used when the <see cref="ISimpleOrderItem"/> contains a <see cref="ISimpleOrderDefinition"/> and <see cref="IOrderDefinition"/> <see cref="IOrderDefinition.ViewHandler"/> is not null.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/>.</value>
        public DataTemplate AdvancedDefinitionTemplate { get; set; }
        #endregion

        #endregion

        #region OnSelectTemplate
        /// <summary>
        /// When implemented in a derived class, returns a <see cref="DataTemplate"/> based on custom logic.
        /// </summary>
        /// <returns>The <see cref="DataTemplate"/> that should be used in the <see cref="ItemsControl"/>.</returns>
        /// <param name="item">The specific object for which to select the <see cref="DataTemplate"/></param>
        /// <param name="container">The object in which the <see cref="DataTemplate"/> is used.</param>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Although the properties speak of ISimpleOrderItem, only ISimpleOrderItemWrapper is
            // recognised; other items and null get UnsupportedTemplate.
            var orderItemWrapper = item as ISimpleOrderItemWrapper;
            if (orderItemWrapper != null)
            {
                // The checks run in priority order: an item that already has a created order
                // always gets UnsupportedTemplate, even if it also has advanced settings or a free
                // description.
                if (orderItemWrapper.HasCreatedOrder)
                {
                    return UnsupportedTemplate;
                }

                // Advanced settings win over free description, so a definition with both shows the
                // advanced template.
                if (orderItemWrapper.HasAdvancedSettings)
                {
                    return AdvancedDefinitionTemplate;
                }

                // This reads through SimpleDefinition and OrderDefinition without null checks, so
                // both must be set on any wrapper that reaches this line.
                if (orderItemWrapper.SimpleDefinition.OrderDefinition.HasFreeDescription)
                {
                    return FreeTextDefinitionTemplate;
                }

                return NormalDefinitionTemplate;
            }

            return UnsupportedTemplate;
        }
        #endregion
    }
}
