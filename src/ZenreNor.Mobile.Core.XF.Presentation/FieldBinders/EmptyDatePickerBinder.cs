/*
 * Binds an EmptyDatePicker to a String or DateTime field. DateProperty follows the field's Value,
 * and IsEnabled follows IsReadOnly through a BooleanNegationConverter. When the caller gives no
 * converter, an EmptyDateConverter is used instead, so the binding always has a converter.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal class EmptyDatePickerBinder : FieldBinder<EmptyDatePicker>
    {
        protected override bool CanApplyBinding(EmptyDatePicker target, IObjectModelField field)
        {
            // Any field type other than String or DateTime is rejected, and the base class then
            // throws NoCompatibleFieldBinderException.
            switch (field.FieldType)
            {
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.String:
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.DateTime:
                    return true;
                default:
                    return false;
            }
        }

        protected override void ApplyBinding(EmptyDatePicker target, IObjectModelField field, IValueConverter valueConverter)
        {
            // The ?? operator keeps a caller-supplied converter. Only a null argument creates a
            // new EmptyDateConverter for this binding. Read-only fields bind OneWay, others
            // TwoWay.
            target.SetBinding(EmptyDatePicker.DateProperty, new Binding(path: nameof(IObjectModelField.Value),
                field.IsReadOnly
                    ? BindingMode.OneWay
                    : BindingMode.TwoWay,
                converter: valueConverter ?? new EmptyDateConverter(),
                source: field));
            target.SetBinding(VisualElement.IsEnabledProperty, new Binding(path: nameof(IObjectModelField.IsReadOnly),
                converter: new BooleanNegationConverter(),
                source: field));
        }

        protected override void RemoveBinding(EmptyDatePicker target)
        {
            // Clears both bound properties so that a replacement field can bind from defaults.
            target.ClearValue(EmptyDatePicker.DateProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
