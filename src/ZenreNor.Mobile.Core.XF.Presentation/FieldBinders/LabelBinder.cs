/*
 * Binds a Label's Text one way to a field. With a converter the raw Value passes through it;
 * without one the field's DisplayValue is shown as it is. An error writes its message into Text,
 * and RemoveError clears Text only while that same message is still shown.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc/>
    internal class LabelBinder : FieldBinder<Label>
    {
        /// <inheritdoc/>
        protected override void ApplyBinding(Label target, IObjectModelField field, IValueConverter valueConverter)
        {
            // Passing a converter switches the source from DisplayValue to Value, so the converter
            // always receives the raw value.
            if (valueConverter != null)
            {
                target.SetBinding(
                        Label.TextProperty,
                        new Binding(path: "Value",
                                   mode: BindingMode.OneWay,
                                   converter: valueConverter,
                                   converterParameter: null,
                                   stringFormat: null,
                                   source: field));
            }
            else
            {
                target.SetBinding(
                        Label.TextProperty,
                        new Binding(path: "DisplayValue",
                                    mode: BindingMode.OneWay,
                                    converter: null,
                                    converterParameter: null,
                                    stringFormat: null,
                                    source: field));
            }
        }

        /// <inheritdoc/>
        protected override void RemoveBinding(Label target)
        {
            target.ClearValue(Label.TextProperty);
        }

        /// <inheritdoc/>
        protected override void ShowError(Label target, string error)
        {
            target.Text = error;
        }

        /// <inheritdoc/>
        protected override void RemoveError(Label target, string error)
        {
            // Comparing against the message keeps text set after the error from being cleared;
            // RemoveBinding then clears Text.
            if (target.Text == error)
            {
                RemoveBinding(target);
            }
        }
    }
}
