namespace ZenreNor.Mobile.Core
{
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Mvvm;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Interface which provides information of the whole application
    /// </summary>
    public interface IApplicationService
    {
        /// <summary>
        /// Shows a Page the what user was authorized for (For example: Categorized in a side menu)
        /// </summary>
        /// <param name="model">the object model so we find the matching page which we need to display</param>
        /// <param name="vvmp">(optional) View view model pair to display under the hoods</param>
        /// <param name="args">(optional) a Argument with a parameter without type-reference to add information to that view</param>
        /// <returns></returns>
        Task<bool> ShowAuthorizedPageAsync(IObjectModel model, IViewViewModelPair vvmp = null, params object[] args);

        /// <summary>
        /// Will fetch the default page for a objectmodel
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        Task<IViewViewModelPair> GetDefaultPageAsync(IObjectModel model);
        
        /// <summary>
        /// Will fetch the default detail page only for a objectmodel
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        Task<IViewViewModelPair> GetDefaultReadOnlyPageAsync(IObjectModel model);

        /// <summary>
        /// Retrieve from the app.xaml configuration how to refresh the title view
        /// </summary>
        /// <returns>vvmp the title view</returns>
        Task RefreshTitleViewAsync();

        /// <summary>
        /// Get the title view of the default navigation stack.
        /// </summary>
        /// <returns> VVMP of the title view. Return null, if no layout configured for Title View.</returns>
        Task<IViewViewModelPair> GetNavigationPageTitleViewAsync();

        /// <summary>
        /// Gets all the global FloatingActionButtonItems. Typically these are defined in the mobile configuration.
        /// </summary>
        /// <remarks>
        /// Complexities might arise when the IFloatingActionButtonItem itseld needs configuration especially with Activators,
        /// style information etc. In this instance you might need to extend and create a new IApplicationService and override.
        /// </remarks>
        /// <returns>An IList of IFloatingActionButtonItem. Item1 = Title, Item2 = Uri</returns>
        IList<IFloatingActionButtonItem> GetGlobalFloatingActionButtonItems();

        /// <summary>
        /// Gets all the ecently searched FloatingActionButtonItems. Typically these are defined in the mobile configuration.
        /// </summary>
        /// <remarks>
        /// Complexities might arise when the IFloatingActionButtonItem itseld needs configuration especially with Activators,
        /// style information etc. In this instance you might need to extend and create a new IApplicationService and override.
        /// </remarks>
        /// <returns>An IList of IFloatingActionButtonItem. Item1 = Title, Item2 = Uri</returns>
        IList<IFloatingActionButtonItem> GetRecentSearchedGlobalFloatingActionButtonItems();
    }
}
