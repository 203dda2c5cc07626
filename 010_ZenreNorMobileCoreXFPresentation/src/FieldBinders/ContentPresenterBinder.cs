using ZenreNor.Mobile.Core.Data;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc />
    internal class ContentPresenterBinder : FieldBinder<ContentPresenter>
    {
        /// <inheritdoc />
        protected override void ApplyBinding(ContentPresenter target, IObjectModelField field, IValueConverter valueConverter)
        {
            // The handlers pass the field to content that is swapped in later. They are never
            // detached here, so binding the same presenter again adds further handlers.
            target.ChildAdded += (sender, e) =>
                                 {
                                     FieldBinding.SetValueConverter(e.Element, valueConverter);
                                     FieldBinding.SetField(e.Element, field);
                                 };

            // Removed children lose the field and converter so they stop acting on this field's
            // data.
            target.ChildRemoved += (sender, e) =>
                                   {
                                       FieldBinding.SetValueConverter(e.Element, null);
                                       FieldBinding.SetField(e.Element, null);
                                   };

            // Content that is already present gets no ChildAdded event, so it is given the field
            // here.
            if (target.Content != null)
            {
                FieldBinding.SetValueConverter(target.Content, valueConverter);
                FieldBinding.SetField(target.Content, field);
            }
        }

        /// <inheritdoc />
        protected override void RemoveBinding(ContentPresenter target)
        {
            if (target.Content != null)
            {
                FieldBinding.SetValueConverter(target.Content, null);
                FieldBinding.SetField(target.Content, null);
            }
        }
    }
}
