/*
 * Binds a NumericEntry's Value to the field, two way when the field is editable and one way when
 * it is read-only. IsEnabled follows the negated IsReadOnly. ShowError writes the message into
 * Text and disables the entry; RemoveError clears both bindings and enables it again, but only
 * while that message is still shown.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc/>
    internal class NumericEntryBinder : FieldBinder<NumericEntry>
    {
        /// <inheritdoc/>
        protected override void ApplyBinding(NumericEntry target, IObjectModelField field, IValueConverter valueConverter)
        {
            // The mode is read from IsReadOnly once, at bind time; if the field later becomes
            // read-only, IsEnabled follows but the value mode stays the same.
            target.SetBinding(
                NumericEntry.ValueProperty,
                new Binding(path: "Value",
                            mode: field.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                            converter: valueConverter,
                            converterParameter: null,
                            stringFormat: null,
                            source: field));

            // BooleanNegationConverter turns IsReadOnly true into IsEnabled false, so a read-only
            // field disables the entry.
            target.SetBinding(VisualElement.IsEnabledProperty,
                              new Binding(path: "IsReadOnly",
                                          mode: BindingMode.Default,
                                          converter: new BooleanNegationConverter(),
                                          converterParameter: null,
                                          stringFormat: null,
                                          source: field));
        }

        /// <inheritdoc/>
        protected override void RemoveBinding(NumericEntry target)
        {
            target.ClearValue(NumericEntry.ValueProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }

        /// <inheritdoc/>
        protected override void ShowError(NumericEntry numericEntry, string error)
        {
            numericEntry.Text = error;
            numericEntry.IsEnabled = false;
        }

        /// <inheritdoc/>
        protected override void RemoveError(NumericEntry numericEntry, string error)
        {
            // IsEnabled is set by hand because RemoveBinding has already cleared its value.
            if (numericEntry.Text == error)
            {
                RemoveBinding(numericEntry);
                numericEntry.IsEnabled = true;
            }
        }
    }
}
