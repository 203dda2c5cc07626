/*
 * Fills a Picker's ItemsSource from a field's Value and ties IsEnabled to the negated IsReadOnly.
 * CanApplyBinding accepts only collection-reference fields.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal sealed class PickerBinder : FieldBinder<Picker>
    {
        protected override bool CanApplyBinding(Picker target, IObjectModelField field)
        {
            // Only CollectionReference fields pass, because the field's Value becomes the picker's
            // item list.
            return field.FieldType == PlatformServices.Shared.Protocol.ExchangeFieldValueType.CollectionReference;
        }

        protected override void ApplyBinding(Picker target, IObjectModelField field, IValueConverter valueConverter)
        {
            // BindingMode.Default uses the mode the Picker declares for ItemsSource.
            target.SetBinding(
                    Picker.ItemsSourceProperty,
                    new Binding(path: "Value",
                                mode: BindingMode.Default,
                                converter: valueConverter,
                                converterParameter: null,
                                stringFormat: null,
                                source: field));

            // A read-only field disables the picker through the negating converter.
            target.SetBinding(VisualElement.IsEnabledProperty,
                              new Binding(path: "IsReadOnly",
                                          mode: BindingMode.Default,
                                          converter: new BooleanNegationConverter(),
                                          converterParameter: null,
                                          stringFormat: null,
                                          source: field));
        }

        protected override void RemoveBinding(Picker target)
        {
            // Both properties go back to their defaults, so the picker is empty and enabled.
            target.ClearValue(Picker.ItemsSourceProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
