namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Basic interface for views.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Sets the view model of the view.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        void SetViewModel(IViewModel viewModel);
    }
}
