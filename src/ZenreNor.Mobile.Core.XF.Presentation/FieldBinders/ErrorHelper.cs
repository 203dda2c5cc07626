using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <summary>
    /// Attached flag for marking a control as being in an error state. Its default is false.
    /// </summary>
    internal static class ErrorHelper
    {
        public static readonly BindableProperty HasErrorProperty = BindableProperty.CreateAttached("HasError", typeof(bool), typeof(ErrorHelper), false);
        public static bool GetHasError(BindableObject obj) => (bool)obj.GetValue(HasErrorProperty);
        public static void SetHasError(BindableObject obj, bool value) => obj.SetValue(HasErrorProperty, value);
    }
}
