/*
 * Tag is a templated view with two Style-typed bindable properties, BackgroundStyle and TextStyle.
 * Their CLR wrappers read and write through GetValue and SetValue, so the styles can be set from
 * XAML, from styles or by bindings.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Controls
{
    public class Tag : Core.XF.Presentation.Controls.TemplatedView
    {
        /// <summary>
        /// Both properties default to null and bind one way, so values only flow from a binding
        /// source into the view.
        /// </summary>
        public static readonly BindableProperty BackgroundStyleProperty =
            BindableProperty.Create(
                nameof(BackgroundStyle), typeof(Style),
                typeof(Tag), null, BindingMode.OneWay);

        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(
                nameof(TextStyle), typeof(Style),
                typeof(Tag), null, BindingMode.OneWay);

        public Style BackgroundStyle
        {
            get { return (Style) GetValue(BackgroundStyleProperty); }
            set { SetValue(BackgroundStyleProperty, value); }
        }

        public Style TextStyle
        {
            get { return (Style) GetValue(TextStyleProperty); }
            set { SetValue(TextStyleProperty, value); }
        }
    }
}
