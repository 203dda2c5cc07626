using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A <see cref="Xamarin.Forms.Picker"/> drawn with a border of its own color and thickness.
    /// </summary>
    public class Picker : Xamarin.Forms.Picker
    {
        /// <summary>
        /// The backing store for <see cref="BorderColor"/>.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Picker), Color.Default);

        /// <summary>
        /// The backing store for <see cref="BorderThickness"/>.
        /// </summary>
        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(nameof(BorderThickness), typeof(Thickness), typeof(Picker), new Thickness(0));

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the border thickness; the platform draws the border with the thinnest side.
        /// </summary>
        public Thickness BorderThickness
        {
            get => (Thickness)GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }
    }
}
