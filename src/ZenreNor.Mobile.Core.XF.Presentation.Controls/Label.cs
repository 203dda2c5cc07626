using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Label with extra options; IsTextSelectionEnabled is bindable while IsDynamicFontSizeEnabled
    /// is a plain property, so only the first can be bound.
    /// </summary>
    public class Label : Xamarin.Forms.Label
    {
        /// <summary>
        /// An option to display the text of this label in dynamic font style.
        /// </summary>
        public bool IsDynamicFontSizeEnabled { get; set; } = true;

        /// <summary>
        /// An option to enable selectable as default label.
        /// </summary>
        public bool IsTextSelectionEnabled
        {
            get => (bool)GetValue(IsTextSelectionEnabledProperty);
            set => SetValue(IsTextSelectionEnabledProperty, value);
        }

        /// <summary>
        /// Selection is off unless set; the base label does not read this value itself.
        /// </summary>
        public static readonly BindableProperty IsTextSelectionEnabledProperty = BindableProperty.Create(
            nameof(IsTextSelectionEnabled),
            typeof(bool),
            typeof(Label),
            false,
            Xamarin.Forms.BindingMode.OneWay);
    }
}
