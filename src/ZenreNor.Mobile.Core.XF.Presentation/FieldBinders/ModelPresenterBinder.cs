/*
 * Binds a ModelPresenter's Model one way to the field's Value, through the converter when one is
 * given. It overrides neither ShowError nor RemoveError.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc/>
    internal class ModelPresenterBinder : FieldBinder<ModelPresenter>
    {
        /// <inheritdoc/>
        protected override void ApplyBinding(ModelPresenter target, IObjectModelField field, IValueConverter valueConverter)
        {
            target.SetBinding(
                    ModelPresenter.ModelProperty,
                    new Binding(path: "Value",
                                mode: BindingMode.OneWay,
                                converter: valueConverter,
                                converterParameter: null,
                                stringFormat: null,
                                source: field));
        }

        /// <inheritdoc/>
        protected override void RemoveBinding(ModelPresenter target)
        {
            // RemoveBinding breaks the link to the field but does not reset the Model value, while
            // most binders here call ClearValue.
            target.RemoveBinding(ModelPresenter.ModelProperty);
        }
    }
}
