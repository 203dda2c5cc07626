using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <summary>
    /// Accepts Time and DateTime fields. The picker's Time is bound through EmptyTimeConverter
    /// unless the caller supplies its own converter, since the fields hold a date and time.
    /// </summary>
    internal sealed class TimePickerBinder : FieldBinder<TimePicker>
    {
        /// <inheritdoc />
        protected override bool CanApplyBinding(TimePicker target, IObjectModelField field)
        {
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Time:
                case ExchangeFieldValueType.DateTime:
                    return true;
            }

            return false;
        }

        /// <inheritdoc />
        protected override void ApplyBinding(TimePicker target, IObjectModelField field, IValueConverter valueConverter)
        {
            target.SetBinding(TimePicker.TimeProperty, new Binding("Value", field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay, valueConverter ?? new EmptyTimeConverter(), null, null, field));
            target.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsReadOnly", BindingMode.Default, new BooleanNegationConverter(), null, null, field));
        }

        /// <inheritdoc />
        protected override void RemoveBinding(TimePicker target)
        {
            target.ClearValue(TimePicker.TimeProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
