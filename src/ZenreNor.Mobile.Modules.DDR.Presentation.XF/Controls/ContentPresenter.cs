/*
 * Shows an item through a template picked by a DataTemplateSelector. A change to either the
 * selector or the item reruns UpdateContent. UpdateContent does nothing until both are set. It
 * then asks the selector for a template and creates its content, unwraps a ViewCell to its inner
 * View and zeroes any layout padding. Finally it binds the view to the item and makes it the
 * Content.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Controls
{
    public class ContentPresenter : ContentView
    {
        public ContentPresenter()
        {
        }

        public static readonly BindableProperty DataTemplateSelectorProperty =
            BindableProperty.Create(nameof(DataTemplateSelector), typeof(DataTemplateSelector), typeof(ContentPresenter),
                default(DataTemplateSelector),
                BindingMode.OneWay, propertyChanged: (b, o, n) => ((ContentPresenter)b).UpdateContent());

        public DataTemplateSelector DataTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(DataTemplateSelectorProperty);
            set => SetValue(DataTemplateSelectorProperty, value);
        }

        public static readonly BindableProperty ItemProperty = BindableProperty.Create(nameof(Item), typeof(object),
            typeof(ContentPresenter), default(object), BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((ContentPresenter)b).UpdateContent());

        public object Item
        {
            get => GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }

        private void UpdateContent()
        {
            // Both property-changed callbacks call this method, so the item and the selector can
            // be set in either order; the content is built once both are non-null. Setting either
            // back to null later leaves the previous content in place.
            if (Item != null && DataTemplateSelector != null)
            {
                var selectedItemToPresent = DataTemplateSelector.SelectTemplate(Item, this).CreateContent();

                View viewContent = null;
                // A template can produce a ViewCell, as templates for list cells do. Only its
                // inner View can be used as Content, so that View is taken.
                if (selectedItemToPresent is ViewCell viewCell)
                {
                    viewContent = viewCell.View;
                }
                else if (selectedItemToPresent is View view)
                {
                    viewContent = view;
                }

                if (viewContent is Layout viewAsLayout)
                {
                    viewAsLayout.Padding = new Thickness(0, 0, 0, 0);
                }
                // The binding context is set to Item explicitly rather than inherited from this
                // control.
                viewContent.BindingContext = Item;
                Content = viewContent;
            }
        }
    }
}
