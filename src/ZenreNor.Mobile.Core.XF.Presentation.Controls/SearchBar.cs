using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Represents a SearchBar.
    /// </summary>
    /// <seealso cref="Xamarin.Forms.SearchBar" />
    public sealed class SearchBar : Xamarin.Forms.SearchBar
    {
        #region BindableProperty

        /// <summary>
        /// Identifies the <see cref="IsNumericKeyboard"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsNumericKeyboardProperty = BindableProperty.Create(nameof(IsNumericKeyboard), typeof(bool), typeof(SearchBar), false, BindingMode.OneWay);

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchBar"/> is a numeric keyboard type for most major UI idioms.
        /// </summary>
        /// <value><c>true</c> if this <see cref="SearchBar"/> is a numeric keyboard can be used; otherwise, <c>false</c>.</value>
        public bool IsNumericKeyboard
        {
            // The flag is only stored here; whatever reads it must pick the keyboard. It is
            // OneWay, so changes made by the control never flow back to a bound source.
            get => (bool) GetValue(IsNumericKeyboardProperty);
            set => SetValue(IsNumericKeyboardProperty, value);
        }
        #endregion
    }
}
