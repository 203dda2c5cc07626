using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// Gives a binding context as the view model that wants to hear that its view appears or disappears.
    /// </summary>
    public static class ViewAwareExtensions
    {
        /// <summary>
        /// Returns the object as <see cref="IViewAppearingAware"/>, or null when it is not one.
        /// </summary>
        public static IViewAppearingAware AsViewAppearingAware(this object bindingContext) => bindingContext as IViewAppearingAware;

        /// <summary>
        /// Returns the object as <see cref="IViewDisappearingAware"/>, or null when it is not one.
        /// </summary>
        public static IViewDisappearingAware AsViewDisappearingAware(this object bindingContext) => bindingContext as IViewDisappearingAware;
    }
}
