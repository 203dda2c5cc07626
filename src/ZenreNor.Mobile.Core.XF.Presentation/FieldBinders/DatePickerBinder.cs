/*
 * Binds a Date or DateTime field to a DatePicker, writing picked dates back unless the field is
 * read-only, and disabling the picker for read-only fields.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc />
    internal sealed class DatePickerBinder : FieldBinder<DatePicker>
    {
        /// <inheritdoc />
        protected override bool CanApplyBinding(DatePicker target, IObjectModelField field)
        {
            // Only Date and DateTime types pass; every other type returns false.
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.DateTime:
                    return true;
            }

            return false;
        }

        /// <inheritdoc />
        protected override void ApplyBinding(DatePicker target, IObjectModelField field, IValueConverter valueConverter)
        {
            // The mode is fixed when the binding is made: a field that turns read-only later keeps
            // TwoWay, though IsEnabled below still follows it.
            target.SetBinding(DatePicker.DateProperty, new Binding("Value", field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay, valueConverter, null, null, field));

            target.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsReadOnly", BindingMode.Default, new BooleanNegationConverter(), null, null, field));
        }
        
        /// <inheritdoc />
        protected override void RemoveBinding(DatePicker target)
        {
            // Both cleared properties return to the picker's defaults.
            target.ClearValue(DatePicker.DateProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
