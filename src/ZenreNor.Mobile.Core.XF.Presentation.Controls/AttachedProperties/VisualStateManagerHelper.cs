 /*
  * Lets a visual state be chosen by setting or binding a string; each change of StateName moves
  * the element to the state with that name.
  */
 using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
    /// Helper class to set Xamarin.Forms.VisualStateManager states.
    /// </summary>
    public static class VisualStateManagerHelper
    {
        public static string GetStateName(BindableObject bindable) => (string) bindable.GetValue(StateNameProperty);
        public static void SetStateName(BindableObject bindable, string value) => bindable.SetValue(StateNameProperty, value);

        /// <summary>
        /// The callback casts the target to VisualElement, so this property only works on visual
        /// elements.
        /// </summary>
        public static readonly BindableProperty StateNameProperty = BindableProperty.CreateAttached(
            "StateName", typeof(string), typeof(VisualElement), null,
            BindingMode.OneWay, null, (b, o, n) => VisualStateManager.GoToState((VisualElement) b, (string) n));

    }
}
