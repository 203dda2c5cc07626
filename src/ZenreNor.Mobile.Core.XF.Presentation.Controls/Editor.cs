/*
 * Extends the platform editor with a bindable border color, border thickness, corner radius and
 * read-only flag, and enforces a minimum measured height while it is enabled. The border color
 * defaults to transparent, with thickness 1 on every side and radius 2.
 */
namespace ZenreNor.Mobile.Core.XF.Presentation.Controls {
    using System;
    using Xamarin.Forms;

    public class Editor : Xamarin.Forms.Editor {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(Editor), Color.Transparent);

        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create("BorderThickness", typeof(Thickness), typeof(Editor),
                                                                                                  new Thickness(1.0));
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(int), typeof(Editor), 2);
        /// <summary>
        /// Defaults to false; it is stored like the other settings and is not read in this class.
        /// </summary>
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create("IsReadOnly", typeof(bool), typeof(Editor), false);

        public Color BorderColor {
            get => (Color) GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Thickness BorderThickness {
            get => (Thickness) GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        public int CornerRadius {
            get => (int) GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public bool IsReadOnly {
            get => (bool) GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// A disabled editor keeps the base measurement. An enabled one keeps the base width and
        /// gets a height of at least 52. Example: a base request of 200 by 30 becomes 200 by 52,
        /// while 200 by 80 is kept.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint) {
            SizeRequest result = base.OnMeasure(widthConstraint, heightConstraint);
            if (!IsEnabled) {
                return result;
            }
            return new SizeRequest(new Size(result.Request.Width, Math.Max(52, result.Request.Height)));
        }
    }
}
