using Xamarin.Forms;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     Presents a value with an optional validation message below it; the control template of
    ///     the presenter's style shows both.
    /// </summary>
    public class ValuePresenter : ContentView
    {
        /// <summary>
        /// The backing store for <see cref="ValidationMessage"/>.
        /// </summary>
        public static readonly BindableProperty ValidationMessageProperty =
            BindableProperty.Create(nameof(ValidationMessage), typeof(string), typeof(ValuePresenter), null);

        /// <summary>
        /// The backing store for <see cref="SeverityLevel"/>.
        /// </summary>
        public static readonly BindableProperty SeverityLevelProperty =
            BindableProperty.Create(nameof(SeverityLevel), typeof(ExchangeValidationResult.SeverityLevel), typeof(ValuePresenter),
                default(ExchangeValidationResult.SeverityLevel));

        /// <summary>
        /// The backing store for <see cref="HasMargin"/>.
        /// </summary>
        public static readonly BindableProperty HasMarginProperty =
            BindableProperty.Create(nameof(HasMargin), typeof(bool), typeof(ValuePresenter), true);

        /// <summary>
        ///     Gets or sets the validation message shown below the value, or null for none.
        /// </summary>
        public string ValidationMessage
        {
            get => (string)GetValue(ValidationMessageProperty);
            set => SetValue(ValidationMessageProperty, value);
        }

        /// <summary>
        ///     Gets or sets the severity of the validation message.
        /// </summary>
        public ExchangeValidationResult.SeverityLevel SeverityLevel
        {
            get => (ExchangeValidationResult.SeverityLevel)GetValue(SeverityLevelProperty);
            set => SetValue(SeverityLevelProperty, value);
        }

        /// <summary>
        ///     Gets or sets whether the value keeps the margin around it.
        /// </summary>
        public bool HasMargin
        {
            get => (bool)GetValue(HasMarginProperty);
            set => SetValue(HasMarginProperty, value);
        }
    }
}
