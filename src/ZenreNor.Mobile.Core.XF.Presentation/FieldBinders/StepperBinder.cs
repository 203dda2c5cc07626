/*
 * Binds a Stepper's Value to an Integer or PERCENTAGE field, two way when the field is editable,
 * and disables the stepper when the field is read-only. CanApplyBinding refuses every other field
 * type.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal sealed class StepperBinder : FieldBinder<Stepper>
    {
        protected override bool CanApplyBinding(Stepper target, IObjectModelField field)
        {
            // Float is refused here, while ProgressBarBinder accepts it.
            switch (field.FieldType)
            {
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.Integer:
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.PERCENTAGE:
                    return true;
                default:
                    return false;
            }
        }

        protected override void ApplyBinding(Stepper target, IObjectModelField field, IValueConverter valueConverter)
        {
            // Stepper keeps Value within Minimum and Maximum, which default to 0 and 100, so a
            // field value of 150 shows as 100 unless those bounds are changed.
            target.SetBinding(Stepper.ValueProperty,
                              new Binding(path: "Value",
                                          mode: field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                                          converter: valueConverter,
                                          converterParameter: null,
                                          stringFormat: null,
                                          source: field));

            // A read-only field disables the stepper through the negating converter.
            target.SetBinding(VisualElement.IsEnabledProperty,
                              new Binding(path: "IsReadOnly",
                                          mode: BindingMode.Default,
                                          converter: new BooleanNegationConverter(),
                                          converterParameter: null,
                                          stringFormat: null,
                                          source: field));
        }

        protected override void RemoveBinding(Stepper target)
        {
            // Clearing both properties resets Value and enables the stepper.
            target.ClearValue(Stepper.ValueProperty);
            target.ClearValue(Xamarin.Forms.VisualElement.IsEnabledProperty);
        }
    }
}
