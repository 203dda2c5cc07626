namespace ZenreNor.Mobile.Core.XF.Presentation.Controls {
    using Xamarin.Forms;

    /// <summary>
    /// Adds border, corner, focus and autocorrect properties to the Xamarin.Forms entry. This class
    /// only stores their values; the platform renderer applies them.
    /// </summary>
    public class Entry : Xamarin.Forms.Entry {
        /// <summary>
        /// The backing store for <see cref="BorderColor"/>.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(Entry), Color.Default);

        /// <summary>
        /// The backing store for <see cref="BorderThickness"/>.
        /// </summary>
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create("BorderThickness", typeof(Thickness), typeof(Entry),
                                                                                                  new Thickness(1.0));

        /// <summary>
        /// The backing store for <see cref="CornerRadius"/>.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(int), typeof(Entry), 2);

        /// <summary>
        /// The backing store for <see cref="HasFocusOnStart"/>.
        /// </summary>
        public static readonly BindableProperty HasFocusOnStartProperty = BindableProperty.Create("HasFocusOnStart", typeof(bool), typeof(Entry), false);

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        public Color BorderColor {
            get => (Color) GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the thickness of the border.
        /// </summary>
        public Thickness BorderThickness {
            get => (Thickness) GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }

        /// <summary>
        /// Gets or sets the radius of the corners.
        /// </summary>
        public int CornerRadius {
            get => (int) GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the entry takes the focus, with the keyboard shown, as soon as it is shown.
        /// </summary>
        public bool HasFocusOnStart {
            get => (bool) GetValue(HasFocusOnStartProperty);
            set => SetValue(HasFocusOnStartProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the keyboard may correct and suggest words.
        /// </summary>
        public bool AutoCorrectEnabled { get; set; } = true;

        /// <summary>
        /// Gets or sets the entry that gets the focus when the user presses next on the keyboard.
        /// </summary>
        public Entry NextEntryToFocus { get; set; }
    }
}
