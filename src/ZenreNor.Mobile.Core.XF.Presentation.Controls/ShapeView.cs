using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A simple shape (a box, a circle or a circle indicator) that the platform renderer draws in the view's
    /// bounds with its fill color and border.
    /// </summary>
    public class ShapeView : View
    {
        /// <summary>
        /// The backing store for <see cref="ShapeType"/>.
        /// </summary>
        public static readonly BindableProperty ShapeTypeProperty =
            BindableProperty.Create(nameof(ShapeType), typeof(ShapeType), typeof(ShapeView), ShapeType.Box);

        /// <summary>
        /// The backing store for <see cref="Color"/>.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(ShapeView), Color.Default);

        /// <summary>
        /// The backing store for <see cref="BorderColor"/>.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ShapeView), Color.Default);

        /// <summary>
        /// The backing store for <see cref="BorderWidth"/>.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(ShapeView), 0d);

        /// <summary>
        /// Gets or sets the kind of shape.
        /// </summary>
        public ShapeType ShapeType
        {
            get => (ShapeType)GetValue(ShapeTypeProperty);
            set => SetValue(ShapeTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets the fill color; <see cref="Color.Default"/> leaves the shape unfilled.
        /// </summary>
        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the border color; <see cref="Color.Default"/> draws no border.
        /// </summary>
        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the border width, in device-independent units.
        /// </summary>
        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }
    }
}
