/*
 * Binds a Span's Text one way to a field. With a converter the raw Value passes through it;
 * without one the field's DisplayValue is shown. An error writes its message into Text, and
 * RemoveError clears Text only while that same message is still shown.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc/>
    internal class SpanBinder : FieldBinder<Span>
    {
        /// <inheritdoc/>
        protected override void ApplyBinding(Span target, IObjectModelField field, IValueConverter valueConverter)
        {
            // Passing a converter switches the source from DisplayValue to Value, so the converter
            // always receives the raw value.
            if (valueConverter != null)
            {
                target.SetBinding(
                        Span.TextProperty,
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
                        Span.TextProperty,
                        new Binding(path: "DisplayValue",
                                    mode: BindingMode.OneWay,
                                    converter: null,
                                    converterParameter: null,
                                    stringFormat: null,
                                    source: field));
            }
        }

        /// <inheritdoc/>
        protected override void RemoveBinding(Span target)
        {
            target.ClearValue(Span.TextProperty);
        }

        /// <inheritdoc/>
        protected override void ShowError(Span target, string error)
        {
            // The message takes the span's place in the surrounding formatted text.
            target.Text = error;
        }

        /// <inheritdoc/>
        protected override void RemoveError(Span target, string error)
        {
            // Comparing against the message keeps text set after the error from being cleared.
            if (target.Text == error)
            {
                RemoveBinding(target);
            }
        }
    }
}
