/*
 * Contract for binding an IObjectModelField to a BindableObject: checking whether the binding
 * applies, applying it with a converter, removing it, and showing or clearing errors.
 */
using ZenreNor.Mobile.Core.Data;
using Xamarin.Forms;
namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <summary>
    /// Interface for field binder
    /// </summary>
    public interface IFieldBinder
    {
        bool CanApplyBinding(BindableObject obj, IObjectModelField field);

        void ApplyFieldBinding(BindableObject obj, IObjectModelField field, IValueConverter valueConverter);

        void RemoveFieldBinding(BindableObject obj);

        void ShowError(BindableObject bindable, string error);

        void RemoveError(BindableObject bindable, string error);
    }
}
