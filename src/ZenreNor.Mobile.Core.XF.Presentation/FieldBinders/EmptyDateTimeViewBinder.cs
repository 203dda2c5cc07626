/*
 * Binds an EmptyDateTimeView to a String or DateTime field. DateTimeProperty follows the field's
 * Value, and IsEnabled follows IsReadOnly through a BooleanNegationConverter. The converter is
 * passed on exactly as given, with no fallback when it is null.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal class EmptyDateTimeViewBinder : FieldBinder<EmptyDateTimeView>
    {
        protected override bool CanApplyBinding(EmptyDateTimeView target, IObjectModelField field)
        {
            // Returns true only for String and DateTime fields. For other types the base class
            // throws NoCompatibleFieldBinderException.
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.String:
                case ExchangeFieldValueType.DateTime:
                    return true;
                default:
                    return false;
            }
        }

        protected override void ApplyBinding(EmptyDateTimeView target, IObjectModelField field, IValueConverter valueConverter)
        {
            // Read-only fields bind OneWay, so changes made in the view are not written back to
            // Value. Writable fields bind TwoWay.
            target.SetBinding(EmptyDateTimeView.DateTimeProperty, new Binding(path: nameof(IObjectModelField.Value),
                field.IsReadOnly
                    ? BindingMode.OneWay
                    : BindingMode.TwoWay,
                converter: valueConverter,
                source: field));
            target.SetBinding(VisualElement.IsEnabledProperty, new Binding(path: nameof(IObjectModelField.IsReadOnly),
                converter: new BooleanNegationConverter(),
                source: field));
        }

        protected override void RemoveBinding(EmptyDateTimeView target)
        {
            // Removing both values detaches the bindings and restores the view's defaults.
            target.ClearValue(EmptyDateTimeView.DateTimeProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
