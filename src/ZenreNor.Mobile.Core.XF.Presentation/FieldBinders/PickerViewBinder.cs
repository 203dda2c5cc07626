/*
 * Binds a PickerView to a reference field. It binds read-only state, the items source from the
 * field's LookupServiceCaller, a selection mode and selection property chosen by field type, and
 * the display path from LookupFieldPath. Object references select one item through SelectedItem,
 * and collection references select many through SelectedItems. Any other type throws
 * NotSupportedException, because this class does not filter with CanApplyBinding. RemoveBinding
 * drops all five bindings.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal sealed class PickerViewBinder : FieldBinder<PickerView>
    {
        protected override void ApplyBinding(PickerView target, IObjectModelField field, IValueConverter valueConverter)
        {
            // IsReadOnly is passed to the view as it is, not negated into IsEnabled as in the
            // other binders.
            target.SetBinding(PickerView.IsReadOnlyProperty,
                            new Binding(path: "IsReadOnly",
                                        mode: BindingMode.Default,
                                        converter: null,
                                        converterParameter: null,
                                        stringFormat: null,
                                        source: field));

            // ItemsSource receives the field's LookupServiceCaller object, not a list of items.
            target.SetBinding(PickerView.ItemsSourceProperty,
                            new Binding(path: "LookupServiceCaller",
                                        mode: BindingMode.Default,
                                        converter: null,
                                        converterParameter: null,
                                        stringFormat: null,
                                        source: field));

            // The field type decides both the selection mode and which selection property carries
            // Value.
            switch (field.FieldType)
            {
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.ObjectReference:
                    // The selection mode is set as a local value, not bound, so it keeps the value
                    // chosen at bind time.
                    target.SetValue(PickerView.SelectionModeProperty, PickerView.PickerSelectionMode.SingleSelect);

                    // Two way lets a pick write back to the field, unless the field was read-only
                    // at bind time.
                    target.SetBinding(PickerView.SelectedItemProperty,
                                    new Binding(path: "Value",
                                                mode: field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                                                converter: valueConverter,
                                                converterParameter: null,
                                                stringFormat: null,
                                                source: field));
                    break;
                case PlatformServices.Shared.Protocol.ExchangeFieldValueType.CollectionReference:
                    // Multi-select pairs with SelectedItems, so the field's Value holds the whole
                    // selection.
                    target.SetValue(PickerView.SelectionModeProperty, PickerView.PickerSelectionMode.MultiSelect);

                    target.SetBinding(PickerView.SelectedItemsProperty,
                                    new Binding(path: "Value",
                                                mode: field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                                                converter: valueConverter,
                                                converterParameter: null,
                                                stringFormat: null,
                                                source: field));
                    break;
                default:
                    // Any other type fails here, after the IsReadOnly and ItemsSource bindings
                    // have already been set.
                    throw new NotSupportedException();
            }

            // LookupFieldPath is bound last, after the selection property.
            target.SetBinding(PickerView.BindingPathProperty,
                            new Binding(path: "LookupFieldPath",
                                        mode: BindingMode.Default,
                                        converter: null,
                                        converterParameter: null,
                                        stringFormat: null,
                                        source: field));
        }

        protected override void RemoveBinding(PickerView target)
        {
            // Both selection properties are unbound whichever one was set; the SelectionMode value
            // is not reset.
            target.RemoveBinding(PickerView.SelectedItemProperty);
            target.RemoveBinding(PickerView.SelectedItemsProperty);
            target.RemoveBinding(PickerView.ItemsSourceProperty);
            target.RemoveBinding(PickerView.BindingPathProperty);
            target.RemoveBinding(PickerView.IsReadOnlyProperty);
        }
    }
}
