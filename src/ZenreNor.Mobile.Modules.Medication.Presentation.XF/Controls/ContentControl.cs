/*
 * Shows a view built from a DataTemplate for the current binding context, and rebuilds Content
 * whenever the template or the binding context changes. A DataTemplateSelector first picks a
 * template for the current BindingContext; a plain template is instantiated directly.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls
{
    public class ContentControl : ContentView
    {
        #region Template
        public static readonly BindableProperty TemplateProperty = BindableProperty.Create(nameof(Template),
                                                                                            typeof(DataTemplate),
                                                                                            typeof(ContentControl),
                                                                                            null,
                                                                                            BindingMode.OneWay,
                                                                                            null,
                                                                                            (bindable, oldValue, newValue) => ((ContentControl)bindable).RefreshContent());

        public DataTemplate Template
        {
            get { return (DataTemplate)GetValue(TemplateProperty); }
            set { SetValue(TemplateProperty, value); }
        }
        #endregion

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            RefreshContent();
        }

        private void RefreshContent()
        {
            if (Template is DataTemplateSelector selector)
            {
                var template = selector.SelectTemplate(BindingContext, this);
                // If the selector returns null, or the created content is not a View, Content
                // becomes null and nothing is shown.
                Content = template?.CreateContent() as View;
            }
            else
            {
                // A null Template clears any earlier content instead of leaving it in place.
                Content = Template?.CreateContent() as View;
            }
        }
    }
}
