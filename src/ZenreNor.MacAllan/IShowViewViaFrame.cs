namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Provides a representation of the result object of a ViewModel whose resulting
    /// "view" is to be shown in the current view's Frame.
    /// </summary>
    public interface IShowViewResult : IActionResult
    {
        /// <summary>
        /// Gets the parameters of the view result.
        /// </summary>
        object[] ViewResultParameters { get; }

        /// <summary>
        /// Gets the name of the View to be shown.
        /// </summary>
        string ViewUri { get; }
    }

    /// <summary>
    /// Enum controlling how to show a view.
    /// </summary>
    public enum ShowViewMode
    {
        /// <summary>
        /// Use the default navigation flow for this environment.
        /// </summary>
        Default,
        /// <summary>
        /// Ensure that the current page is on the modal stack by navigating directly to it.
        /// </summary>
        Modal,
        /// <summary>
        /// Ensures that the current page is on the modal stack and wraps it in a
        /// NavigationPage when necessary.
        /// </summary>
        ModalWithNavigation,
        /// <summary>
        /// Sets the current page as the root page. Clears the modal stack if the page is not yet
        /// the root page.
        /// </summary>
        Root,
        /// <summary>
        /// The page is shown on top while the action goes on without waiting for it: the same as <see cref="Modal"/>.
        /// </summary>
        Asynchronous = Modal,
        Cover,
        ModalNavigation = ModalWithNavigation,
        /// <summary>
        /// The page is pushed forward on the current navigation stack (its own value: counted on from
        /// <see cref="ModalNavigation"/> it was <see cref="Root"/>, which replaced the whole stack).
        /// </summary>
        NavigateForward = 4,
        /// <summary>
        /// The page is pushed as a new page on the navigation stack: the same as <see cref="Default"/>.
        /// </summary>
        New = Default,
        Overview,
        /// <summary>
        /// The page is shown as a full page on the navigation stack: the same as <see cref="Default"/>.
        /// </summary>
        Page = Default,
        Popover = Modal,
        /// <summary>
        /// The page is pushed on the navigation stack: the same as <see cref="Default"/>.
        /// </summary>
        Push = Default,
        /// <summary>
        /// The root page is replaced: the same as <see cref="Root"/>.
        /// </summary>
        ReplaceRoot = Root,
    }
}
