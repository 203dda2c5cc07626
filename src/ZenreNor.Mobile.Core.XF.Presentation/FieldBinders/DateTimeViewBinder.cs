/*
 * Binds a Date or DateTime field to a DateTimeView in the same way as the date picker binder: its
 * DateTime property follows the field's Value, and the view is disabled while the field is
 * read-only.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc />
    internal sealed class DateTimeViewBinder : FieldBinder<DateTimeView>
    {
        /// <inheritdoc />
        protected override bool CanApplyBinding(DateTimeView target, IObjectModelField field)
        {
            // Both Date and DateTime fields are accepted; any other type is refused.
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.DateTime:
                    return true;
            }

            return false;
        }

        /// <inheritdoc />
        protected override void ApplyBinding(DateTimeView target, IObjectModelField field, IValueConverter valueConverter)
        {
            // Read-only fields bind OneWay, so the view never writes back; others bind TwoWay,
            // with the mode chosen once at binding time.
            target.SetBinding(DateTimeView.DateTimeProperty, new Binding("Value", field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay, valueConverter, null, null, field));

            target.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsReadOnly", BindingMode.Default, new BooleanNegationConverter(), null, null, field));
        }
        
        /// <inheritdoc />
        protected override void RemoveBinding(DateTimeView target)
        {
            target.ClearValue(DateTimeView.DateTimeProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
