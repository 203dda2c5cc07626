/*
 * Shows a numeric field in a ProgressBar. CanApplyBinding accepts only Integer, Float and
 * PERCENTAGE fields, and the field's Value drives Progress through the optional converter.
 * IsEnabled follows the negated IsReadOnly, and unbinding clears both properties.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc/>
    internal sealed class ProgressBarBinder : FieldBinder<ProgressBar>
    {
        /// <inheritdoc/>
        protected override bool CanApplyBinding(ProgressBar target, IObjectModelField field)
        {
            // Each of the three listed types returns true; String, Boolean and every other type
            // are refused.
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Integer:
                case ExchangeFieldValueType.Float:
                case ExchangeFieldValueType.PERCENTAGE:
                    return true;
                default:
                    return false;
            }
        }

        /// <inheritdoc/>
        protected override void ApplyBinding(ProgressBar target, IObjectModelField field, IValueConverter valueConverter)
        {
            // Xamarin.Forms clamps Progress to 0..1, so without a converter a percentage of 40
            // shows as a full bar, while 0.4 fills it to 40 percent.
            target.SetBinding(ProgressBar.ProgressProperty,
                              new Binding(path: "Value",
                                          mode: field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                                          converter: valueConverter,
                                          converterParameter: null,
                                          stringFormat: null,
                                          source: field));

            // A read-only field disables the bar through the negating converter.
            target.SetBinding(VisualElement.IsEnabledProperty,
                              new Binding(path: "IsReadOnly",
                                          mode: BindingMode.Default,
                                          converter: new BooleanNegationConverter(),
                                          converterParameter: null,
                                          stringFormat: null,
                                          source: field));
        }

        /// <inheritdoc/>
        protected override void RemoveBinding(ProgressBar target)
        {
            // Clearing both properties resets Progress to 0 and enables the bar.
            target.ClearValue(ProgressBar.ProgressProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
