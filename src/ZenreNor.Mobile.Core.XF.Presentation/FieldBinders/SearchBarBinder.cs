/*
 * Binds a SearchBar's Text to a String field, two way when the field is editable, and disables the
 * bar when the field is read-only. CanApplyBinding refuses every other field type.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal sealed class SearchBarBinder : FieldBinder<SearchBar>
    {
        protected override bool CanApplyBinding(SearchBar target, IObjectModelField field)
        {
            // Only String fields pass, because Value is bound directly to Text.
            return field.FieldType == ExchangeFieldValueType.String;
        }

        protected override void ApplyBinding(SearchBar target, IObjectModelField field, IValueConverter valueConverter)
        {
            // The mode is read once at bind time; a later change to IsReadOnly affects IsEnabled,
            // not this binding.
            target.SetBinding(SearchBar.TextProperty,
                            new Binding(path: "Value",
                                        mode: field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                                        converter: valueConverter,
                                        converterParameter: null,
                                        stringFormat: null,
                                        source: field));

            target.SetBinding(VisualElement.IsEnabledProperty,
                              new Binding(path: "IsReadOnly",
                                          mode: BindingMode.Default,
                                          converter: new BooleanNegationConverter(),
                                          converterParameter: null,
                                          stringFormat: null,
                                          source: field));
        }

        protected override void RemoveBinding(SearchBar target)
        {
            // Both properties go back to their defaults when the field is unbound.
            target.ClearValue(SearchBar.TextProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
