namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// This interface is used on the view to get a notification when the view is appearing.
    /// </summary>
    public interface IViewAppearingAware
    {
        /// <summary>
        /// This method is called by the platform specific view.
        /// </summary>
        void OnViewAppearing();
    }
}
