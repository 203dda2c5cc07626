using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A <see cref="Xamarin.Forms.Switch"/> that can change the on and off color.
    /// </summary>
    public class Switch : Xamarin.Forms.Switch
    {
        /// <summary>
        /// Gets or sets the on color.
        /// </summary>
        public Color SwitchOnColor
        {
            // The cast cannot fail, because the property is registered with type Color. Until a
            // value is set, this returns Color.DodgerBlue.
            get => (Color) GetValue(SwitchOnColorProperty);
            set => SetValue(SwitchOnColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the off color.
        /// </summary>
        public Color SwitchOffColor
        {
            // Until a value is set, this returns Color.Default, which leaves the off color to the
            // platform.
            get => (Color) GetValue(SwitchOffColorProperty);
            set => SetValue(SwitchOffColorProperty, value);
        }

        /// <summary>
        /// The backing store for <see cref="SwitchOnColor"/>.
        /// </summary>
        public static readonly BindableProperty SwitchOnColorProperty =
            BindableProperty.Create(nameof(SwitchOnColor), typeof(Color), typeof(Switch), Color.DodgerBlue);

        /// <summary>
        /// The backing store for <see cref="SwitchOffColor"/>.
        /// </summary>
        public static readonly BindableProperty SwitchOffColorProperty =
            BindableProperty.Create(nameof(SwitchOffColor), typeof(Color), typeof(Switch), Color.Default);
    }
}
