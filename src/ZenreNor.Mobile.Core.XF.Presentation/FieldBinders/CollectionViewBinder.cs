/*
 * Binds a collection-reference field to a CollectionView, feeding its items from the field's Value
 * and enabling the view only while the field is not read-only.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc />
    internal sealed class CollectionViewBinder : FieldBinder<CollectionView>
    {
        /// <inheritdoc />
        protected override bool CanApplyBinding(CollectionView target, IObjectModelField field)
        {
            // Only collection-reference fields are accepted; for any other type this binder is not
            // applied.
            if (field.FieldType == ExchangeFieldValueType.CollectionReference)
                return true;

            return false;
        }

        /// <inheritdoc />
        protected override void ApplyBinding(CollectionView target, IObjectModelField field, IValueConverter valueConverter)
        {
            target.SetBinding(ItemsView.ItemsSourceProperty, new Xamarin.Forms.Binding("Value", BindingMode.Default, valueConverter, null, null, field));
            
            // IsEnabled follows the negation of IsReadOnly, so a read-only field disables the
            // view.
            target.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsReadOnly", BindingMode.Default, new BooleanNegationConverter(), null, null, field));
        }

        /// <inheritdoc />
        protected override void RemoveBinding(CollectionView target)
        {
            // Clearing both values returns the view to its defaults: no items, and enabled.
            target.ClearValue(ItemsView.ItemsSourceProperty);
            target.ClearValue(VisualElement.IsEnabledProperty);
        }
    }
}
