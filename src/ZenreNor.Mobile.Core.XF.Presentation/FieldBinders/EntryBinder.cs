/*
 * Binds an Entry's Text to a field's Value and its IsEnabled to the negated IsReadOnly. It also
 * shows a missing-field error by writing the message into Text and disabling the entry. It can
 * later undo that, but only when the entry still shows the same message.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    internal class EntryBinder : FieldBinder<Entry>
    {
        protected override void ApplyBinding(Entry control, IObjectModelField field, IValueConverter valueConverter)
        {
            // An EmptyObjectModelField gets no binding at all, so the entry keeps whatever text it
            // had.
            if (field is EmptyObjectModelField)
                return;

            // Read-only fields bind OneWay; writable fields bind TwoWay so typed text is written
            // back to Value.
            control.SetBinding(Entry.TextProperty, new Binding(
                path: nameof(IObjectModelField.Value),
                field.IsReadOnly
                    ? BindingMode.OneWay
                    : BindingMode.TwoWay,
                converter: valueConverter,
                source: field));
            control.SetBinding(VisualElement.IsEnabledProperty, new Binding(
                path: nameof(IObjectModelField.IsReadOnly),
                converter: new BooleanNegationConverter(), 
                source: field));
        }

        protected override void RemoveBinding(Entry control)
        {
            control.ClearValue(Entry.TextProperty);
            control.ClearValue(VisualElement.IsEnabledProperty);
        }

        /// <summary>
        /// Error text goes straight into Text and the entry is disabled, so the user cannot edit
        /// the message.
        /// </summary>
        protected override void ShowError(Entry bindable, string error)
        {
            bindable.Text = error;
            bindable.IsEnabled = false;
        }

        /// <summary>
        /// The text is compared with the same formatted message that ShowError wrote. If the user
        /// or a binding has changed Text since then, nothing is cleared.
        /// </summary>
        protected override void RemoveError(Entry bindable, string error)
        {
            var entry = bindable;
            if (entry.Text == error)
            {
                RemoveBinding(bindable);
                entry.IsEnabled = true;
            }
        }
    }
}
