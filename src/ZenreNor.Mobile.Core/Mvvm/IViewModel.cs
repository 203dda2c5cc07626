using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// The view model for the IView interface.
    /// </summary>
    public interface IViewModel : IDisposable, ISupportsInitialization, ISupportsRefresh
    {
        /// <summary>
        /// Gets the wait context.
        /// </summary>
        /// <value>
        /// The wait context.
        /// </value>
        IActionExecutingContext ActionExecutingContext { get; }

        /// <summary>
        /// Discards changes on the source object model and close the current view.
        /// </summary>
        Task DiscardAndCloseAsync();

        /// <summary>
        /// Gets whether the view model can discard the changes.
        /// </summary>
        /// <returns>Whether the view model can discard the changes.</returns>
        bool CanDiscard();

        /// <summary>
        /// Commits changes on the source object model and close the current view.
        /// </summary>
        Task CommitAndCloseAsync();

        /// <summary>
        /// Gets whether the view model can commit the changes.
        /// </summary>
        /// <returns>Whether the view model can commit the changes.</returns>
        bool CanCommit();

        /// <summary>
        /// Commits the changes to the result.
        /// </summary>
        Task CommitResultAsync();

        /// <summary>
        /// Discards changes on the result.
        /// </summary>
        Task DiscardResultAsync();

        /// <summary>
        /// The result to be used when closing a modal view.
        /// </summary>
        object Result { get; }

        /// <summary>
        /// Gets whether the view model has an error during a service call.
        /// </summary>
        bool ErrorDuringServiceCall { get; }

        /// <summary>
        /// Will get called when the full Dependency Injection stack has been initialized. (eg when the view has been rendered)
        /// </summary>
        void OnInitialized();

        /// <summary>
        /// Gets whether this view model is disposed and will no longer act.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Gets or sets whether the view model is activated.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets whether the view model is fully loaded (will be true when the first call is complete or failed)
        /// </summary>
        bool IsFullyLoaded { get; set; }

        /// <summary>
        /// Occurs when the view is closed.
        /// </summary>
        event AsyncEventHandler<ViewModelClosedEventArgs> Closed;

        /// <summary>
        /// Whether the Service Call requires User Authentication
        /// </summary>
        bool IsUserAuthenticationRequired { get; }

        /// <summary>
        /// Handles the event when the smarttext input field is clicked on
        /// </summary>
        /// <param name="keywords">smart text keywords</param>
        /// <param name="showKeywords">flag whether the keywords need to be shown</param>
        void SmartTextFocussedHandler(IKeywords keywords, bool showKeywords);
    }
}
