using ZenreNor.Mobile.Core.Enums;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
    ///     Attached properties that any <see cref="BindableObject"/> can carry.
    /// </summary>
    public static class BindableObjectAttachedProperties
    {
        /// <summary>
        ///     The style in which the object is shown as an expander.
        /// </summary>
        public static readonly BindableProperty ExpanderViewStyleProperty = BindableProperty.CreateAttached(
            "ExpanderViewStyle", typeof(ExpanderViewStyles), typeof(BindableObjectAttachedProperties), default(ExpanderViewStyles));

        /// <summary>
        ///     The controller that attached properties put on the object, if any.
        /// </summary>
        public static readonly BindableProperty ControllerProperty = BindableProperty.CreateAttached(
            "Controller", typeof(object), typeof(BindableObjectAttachedProperties), null);

        /// <summary>
        ///     Gets the expander style of the object.
        /// </summary>
        public static ExpanderViewStyles GetExpanderViewStyle(BindableObject bindable) => (ExpanderViewStyles)bindable.GetValue(ExpanderViewStyleProperty);

        /// <summary>
        ///     Sets the expander style of the object.
        /// </summary>
        public static void SetExpanderViewStyle(BindableObject bindable, ExpanderViewStyles value) => bindable.SetValue(ExpanderViewStyleProperty, value);

        /// <summary>
        ///     Gets the controller put on the object, or null.
        /// </summary>
        public static object GetBindableObjectController(this BindableObject bindable) => bindable.GetValue(ControllerProperty);

        /// <summary>
        ///     Puts the controller on the object.
        /// </summary>
        public static void SetBindableObjectController(this BindableObject bindable, object value) => bindable.SetValue(ControllerProperty, value);
    }
}
