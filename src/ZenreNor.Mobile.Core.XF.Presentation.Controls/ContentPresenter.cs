/*
 * Shows a data object through a template. Whenever the Content object or the ContentTemplate
 * changes, UpdateContent builds a view from the template, binds it to the object and places it as
 * the real content of the underlying ContentView. The hidden base Content holds that built view,
 * while the new Content property holds the data.
 */
namespace ZenreNor.Mobile.Core.XF.Presentation.Controls {
    using Xamarin.Forms;

    /// <summary>
    /// With ContentTemplate as the content property, a child element written inside this one in
    /// XAML sets the template rather than the displayed view.
    /// </summary>
    [ContentProperty("ContentTemplate")]
    public class ContentPresenter : ContentView {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create("Content", typeof(object), typeof(ContentPresenter), 
                                                                                          propertyChanged: (b, _, n) => ((ContentPresenter) b).OnContentChanged(n));
        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create("ContentTemplate", typeof(DataTemplate), typeof(ContentPresenter),
                                                                                                  propertyChanged: (b, _, n) => ((ContentPresenter) b).OnContentTemplateChanged(n as DataTemplate));

        public new object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        private void OnContentChanged(object content) {
            UpdateContent(content, ContentTemplate);
        }

        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
        private void OnContentTemplateChanged(DataTemplate contentTemplate) {
            UpdateContent(Content, contentTemplate);
        }

        private void UpdateContent(object content, DataTemplate contentTemplate) {
            // Either value being null clears the shown view, so the two can be set in any order
            // and nothing appears until both are present.
            if (content == null || contentTemplate == null) {
                base.Content = null;
                return;
            }
            // A selector picks a template for this particular object; if it returns none, the view
            // is cleared the same way.
            if (contentTemplate is DataTemplateSelector selector) {
                contentTemplate = selector.SelectTemplate(content, this);
                if (contentTemplate == null) {
                    base.Content = null;
                    return;
                }
            }
            // A new view is built on every change, even when only the data changed, so state held
            // by the previous view is dropped. The template must produce a View for this cast to
            // succeed.
            View view = (View) contentTemplate.CreateContent();
            view.BindingContext = Content;
            base.Content = view;
        }
    }
}
