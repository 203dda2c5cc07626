using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// View and view model pair.
    /// </summary>
    public interface IViewViewModelPair
    {
        /// <summary>
        /// The view.
        /// </summary>
        IView View { get; }

        /// <summary>
        /// The view model.
        /// </summary>
        IViewModel ViewModel { get; }

        /// <summary>
        /// Gets whether a view is created for this instance.
        /// </summary>
        bool IsViewCreated { get; }

        /// <summary>
        /// Initializes the view model asynchronous.
        /// </summary>
        Task InitializeViewModelAsync();

        /// <summary>
        /// Generates a new view view model instance.
        /// </summary>
        void GenerateNewViewViewModel();
    }
}
