/*
 * Binds an EmptyTimePicker to a String or Time field. NullableTimeProperty follows the field's
 * Value, and IsEnabled follows IsReadOnly through a BooleanNegationConverter. When the caller
 * supplies no converter, a new EmptyTimeConverter stands in, so the time binding always converts.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal class EmptyTimePickerBinder : FieldBinder<EmptyTimePicker>
    {
        protected override bool CanApplyBinding(EmptyTimePicker target, IObjectModelField field)
        {
            // Only String and Time are accepted. A DateTime field is rejected here, although the
            // date binders accept it.
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.String:
                case ExchangeFieldValueType.Time:
                    return true;
                default:
                    return false;
            }
        }

        protected override void ApplyBinding(EmptyTimePicker target, IObjectModelField field, IValueConverter valueConverter)
        {
            // The ?? operator keeps the caller's converter and creates an EmptyTimeConverter only
            // for null. Read-only fields bind OneWay, others TwoWay.
            target.SetBinding(EmptyTimePicker.NullableTimeProperty, new Binding(path: nameof(IObjectModelField.Value),
                field.IsReadOnly
                    ? BindingMode.OneWay
                    : BindingMode.TwoWay,
                converter: valueConverter ?? new EmptyTimeConverter(),
                source: field));
            target.SetBinding(VisualElement.IsEnabledProperty, new Binding(path: nameof(IObjectModelField.IsReadOnly),
                converter: new BooleanNegationConverter(),
                source: field));
        }

        protected override void RemoveBinding(EmptyTimePicker target)
        {
            // Clears both properties so their bindings end before another field is bound.
            target.ClearValue(EmptyTimePicker.NullableTimeProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
