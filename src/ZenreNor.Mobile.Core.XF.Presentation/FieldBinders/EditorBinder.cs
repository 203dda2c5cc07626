/*
 * Binds a Xamarin.Forms Editor to an object model field. The editor's Text follows the field's
 * Value through the caller's converter, and IsEnabled follows IsReadOnly through a
 * BooleanNegationConverter. The base FieldBinder checks CanApplyBinding before ApplyBinding, and
 * calls RemoveBinding when the field is replaced.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Xamarin.Forms;


namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal sealed class EditorBinder : FieldBinder<Editor>
    {
        protected override bool CanApplyBinding(Editor target, IObjectModelField field)
        {
            // Only the seven listed exchange types return true. Any other type returns false, and
            // the base class then throws NoCompatibleFieldBinderException.
            switch (field.FieldType)
            {
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.ImPrecise:
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.Byte:
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.SByte:
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.Int64:
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.Guid:
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.Decimal:
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.Number:
                    return true;
                default:
                    return false;
            }
        }

        protected override void ApplyBinding(Editor target, IObjectModelField field, IValueConverter valueConverter)
        {
            // Read-only fields bind OneWay, so typing never reaches Value; writable fields bind
            // TwoWay. A null valueConverter means no conversion is applied.
            target.SetBinding(Editor.TextProperty, new Binding(path: nameof(IObjectModelField.Value), 
                field.IsReadOnly
                    ? BindingMode.OneWay
                    : BindingMode.TwoWay, 
                converter: valueConverter, 
                source: field));
            target.SetBinding(VisualElement.IsEnabledProperty, new Binding(path: nameof(IObjectModelField.IsReadOnly),
                converter: new BooleanNegationConverter(), 
                source: field));
        }

        protected override void RemoveBinding(Editor target)
        {
            // Clearing both properties detaches their bindings, so the next field starts from
            // default values.
            target.ClearValue(Editor.TextProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
