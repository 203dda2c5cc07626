using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// The view of an item of a collection view: shows the view made from its content template
    /// (selected for the item when the template is a selector) for the item it is bound to.
    /// </summary>
    public class CollectionItemView : ContentView
    {
        private DataTemplate _shownTemplate;

        /// <summary>
        /// The backing store for <see cref="ContentTemplate"/>.
        /// </summary>
        public static readonly BindableProperty ContentTemplateProperty =
            BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(CollectionItemView), null,
                propertyChanged: (b, o, n) => ((CollectionItemView)b).UpdateContent());

        /// <summary>
        /// Gets or sets the template of the view of the item.
        /// </summary>
        public DataTemplate ContentTemplate
        {
            get => (DataTemplate)GetValue(ContentTemplateProperty);
            set => SetValue(ContentTemplateProperty, value);
        }

        /// <inheritdoc />
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateContent();
        }

        private void UpdateContent()
        {
            if (ContentTemplate is DataTemplateSelector && BindingContext == null)
            {
                return;
            }

            DataTemplate template = ContentTemplate is DataTemplateSelector selector
                ? selector.SelectTemplate(BindingContext, this)
                : ContentTemplate;

            // A view made from the same template is kept; it takes the new item as inherited
            // binding context.
            if (template == _shownTemplate && Content != null)
            {
                return;
            }

            _shownTemplate = template;
            Content = template?.CreateContent() as View;
        }
    }
}
