using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     The standard <see cref="Button" /> has a known problem:
    ///     https://forums.xamarin.com/discussion/comment/274355#Comment_274355
    ///     This class adds support for <see cref="Text" />.
    /// </summary>
    public class Button : Xamarin.Forms.Button
    {
        /// <summary>
        /// The coerce callback runs before the changed callback, so the stored Text and base.Text
        /// both get the clipped value. Changing MaxTextLength later does not re-clip text that is
        /// already set.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text),
            typeof(string),
            typeof(Button),
            null,
            BindingMode.OneWay,
            null,
            (b, o, v) => ((Button) b).OnTextChanged(),
            null,
            (b, v) => ((Button) b).CoerceText((string) v));

        /// <summary>
        ///     The <see cref="MaxTextLength" /> determines the max length of the <see cref="Text" /> that will be
        ///     visible in the Button's Label. Its default value is "-1", which means text will not be clipped
        /// </summary>
        public int MaxTextLength { get; set; } = -1;

        /// <summary>
        ///     The <see cref="IsDynamicFontSizeEnabled" /> determines if the <see cref="Text" /> will be clipped when the
        ///     button's Label size is reached, using a dynamic font size. If <see cref="MaxTextLength" /> has setted a value, the
        ///     text font size will shrink up to match max character length to clip dynamically. It's default value is True.
        /// </summary>
        public bool IsDynamicFontSizeEnabled { get; set; } = true;

        /// <inheritdoc cref="TextProperty" />
        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        ///     Determines if the text to be showed will be clipped based on the
        ///     defined <see cref="MaxTextLength" /> limit.
        /// </summary>
        /// <param name="value">The original <see cref="Text" />.</param>
        /// <returns>The <see cref="Text" /> processed or clipped.</returns>
        private object CoerceText(string value)
        {
            if (MaxTextLength < 0)
                return value;
            // Null passes through. The ellipsis comes after the kept characters, so the result is
            // MaxTextLength + 3 long: with 5, "Continue" becomes "Conti...", and with 0 any
            // non-empty text becomes "...".
            return value?.Length > MaxTextLength ? $"{value.Substring(0, MaxTextLength)}..." : value;
        }

        private void OnTextChanged()
        {
            // This writes the inherited Xamarin.Forms Text, which this class's Text hides, so the
            // button shows the coerced value.
            base.Text = Text;
        }
    }
}
