/*
 * Extends the platform date picker with bindable appearance settings: text color, font size,
 * border color, border thickness, corner radius and horizontal text alignment. The class only
 * declares these properties and their wrappers; it contains no logic that applies them.
 */
namespace ZenreNor.Mobile.Core.XF.Presentation.Controls {
    using Xamarin.Forms;

    public class DatePicker : Xamarin.Forms.DatePicker {
        /// <summary>
        /// Color.Default as the default marks that no text color was chosen.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(DatePicker), Color.Default);

        /// <summary>
        /// When a defaultValueCreator is supplied it produces the default, so an unset FontSize
        /// reads as the platform's default named size for this picker.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(DatePicker), 15.0, defaultValueCreator: bindable => Device.GetNamedSize(NamedSize.Default, (DatePicker) bindable));
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(DatePicker), Color.Default);

        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create("BorderThickness", typeof(Thickness), typeof(DatePicker),
                                                                                                  new Thickness(1.0));
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(int), typeof(DatePicker), 2);

        /// <summary>
        /// No default is given, so the property starts at the enum's default value, Start.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create("HorizontalTextAlignment", typeof(TextAlignment), typeof(DatePicker));

        public Color TextColor {
            get => (Color) GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// The converter lets XAML give named sizes such as Large as well as plain numbers.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize {
            get => (double) GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Color BorderColor {
            get => (Color) GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Thickness BorderThickness {
            get => (Thickness) GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        public int CornerRadius {
            get => (int)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public TextAlignment HorizontalTextAlignment {
            get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }
    }
}
