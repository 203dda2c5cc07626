using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
    /// <summary>
    /// Lets a binding scroll a ScrollView back to its start.
    /// </summary>
    public static class ScrollViewAttachedProperties
    {
        /// <summary>
        /// Attached property used for scrolling 'ScrollView' control to the top.
        /// </summary>
		public static readonly BindableProperty ScrollToStartProperty = BindableProperty.CreateAttached(
            "ScrollToStart", typeof(bool), typeof(ScrollViewAttachedProperties), false, propertyChanged: (b, o, n) => OnScrollToStartChanged(b, n));

        /// <summary>
        /// Called when the 'ScrollToStart' property has changed.
        /// </summary>
        /// <param name="bindable"> The control. </param>
        /// <param name="value"> The new value of the attached property. </param>
        private static void OnScrollToStartChanged(BindableObject bindable, object value)
        {
            // Only a change to true scrolls. Because setting true again raises no change, the
            // value must go back to false before it can scroll again. The jump is immediate and
            // not awaited. A target that isn't a ScrollView throws on the cast.
            if ((bool)value)
				((ScrollView)bindable).ScrollToAsync(0, 0, false);
        }

		/// <summary>
        /// Gets the 'ScrollToStart' property from the attached control.
		/// </summary>
		/// <param name="bindable"> The attached control. </param>
		/// <returns> The 'ScrollToStart' property of the attached control. </returns>
        public static bool GetScrollToStart(BindableObject bindable)
        {
			return (bool)bindable.GetValue(ScrollToStartProperty);
        }

		/// <summary>
		/// Sets the 'ScrollToStart' property for the attached control.
		/// </summary>
		/// <param name="bindable"> The attached control. </param>
		public static void SetScrollToStart(BindableObject bindable, bool value)
        {
			bindable.SetValue(ScrollToStartProperty, value);
        }
    }
}
