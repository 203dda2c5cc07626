/*
 * Binds a Switch's IsToggled to a Boolean field, two way when the field is editable, and disables
 * the switch when the field is read-only. CanApplyBinding refuses every other field type.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal sealed class SwitchBinder : FieldBinder<Switch>
    {
        protected override bool CanApplyBinding(Xamarin.Forms.Switch target, IObjectModelField field)
        {
            // Only Boolean fields pass, because Value goes straight to IsToggled.
            return field.FieldType == ExchangeFieldValueType.Boolean;
        }

        protected override void ApplyBinding(Xamarin.Forms.Switch target, IObjectModelField field, IValueConverter valueConverter)
        {
            // The mode is read once at bind time, so toggling writes back only if the field was
            // editable then.
            target.SetBinding(Switch.IsToggledProperty,
                            new Binding(path: "Value",
                                        mode: field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                                        converter: valueConverter,
                                        converterParameter: null,
                                        stringFormat: null,
                                        source: field));

            // A read-only field disables the switch through the negating converter.
            target.SetBinding(VisualElement.IsEnabledProperty,
                              new Binding(path: "IsReadOnly",
                                          mode: BindingMode.Default,
                                          converter: new BooleanNegationConverter(),
                                          converterParameter: null,
                                          stringFormat: null,
                                          source: field));
        }

        protected override void RemoveBinding(Xamarin.Forms.Switch target)
        {
            // Clearing both properties turns the switch off and enables it.
            target.ClearValue(Switch.IsToggledProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
