/*
 * Binds a Date or DateTime field to a DateView, showing the field's Value through the Date
 * property and, for writable fields, editing it; the view is enabled only while the field is not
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
    internal sealed class DateViewBinder : FieldBinder<DateView>
    {
        /// <inheritdoc />
        protected override bool CanApplyBinding(DateView target, IObjectModelField field)
        {
            // A DateTime field is accepted too, so its value also reaches the Date property.
            switch (field.FieldType)
            {
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.DateTime:
                    return true;
            }

            return false;
        }

        /// <inheritdoc />
        protected override void ApplyBinding(DateView target, IObjectModelField field, IValueConverter valueConverter)
        {
            target.SetBinding(DateView.DateProperty, new Binding("Value", field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay, valueConverter, null, null, field));

            // BooleanNegationConverter turns an IsReadOnly of true into an IsEnabled of false.
            target.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsReadOnly", BindingMode.Default, new BooleanNegationConverter(), null, null, field));
        }
        
        /// <inheritdoc />
        protected override void RemoveBinding(DateView target)
        {
            // Clearing both leaves the view unbound and enabled again.
            target.ClearValue(DateView.DateProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
