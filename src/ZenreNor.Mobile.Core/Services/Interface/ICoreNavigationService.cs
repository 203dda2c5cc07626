using ZenreNor.Mobile.Core.Mvvm;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// PushModalWithNavigationAsync reports closing through onTargetClosedFunc, whereas
    /// PushSheetAsync returns the sheet's result directly. The message asking stacked pages to
    /// discard their modifications is off by default and has to be enabled explicitly.
    /// </summary>
    internal interface ICoreNavigationService
    {
        /// <summary>
        /// Gets the top navigation stack currently visible in the application.
        /// </summary>
        IPage CurrentPage { get; }

        /// <summary>
        /// Push the target onto the modal stack with navigation.
        /// </summary>
        /// <param name="target">View-ViewModel page to push onto the modal stack.</param>
        /// <param name="onTargetClosedFunc">The function to be executed when the <paramref name="target"/> has been closed.</param>
        /// <param name="isDiscardPagesMessageEnabled">Whether the message to broadcast all stacked pages should discard their modifications is enabled.</param>
        /// <returns>Awaitable task.</returns>
        Task PushModalWithNavigationAsync(IViewViewModelPair target, Func<Task> onTargetClosedFunc, bool isDiscardPagesMessageEnabled = false);

        /// <summary>
        /// Push the target onto the modal stack.
        /// </summary>
        /// <param name="target">View-ViewModel page to push onto the modal stack.</param>
        /// <returns>The return value of the sheet after it has finished pushing.</returns>
        Task<object> PushSheetAsync(IViewViewModelPair target);

        /// <summary>
        /// Reloads the title view.
        /// </summary>
        Task RefreshTitleViewAsync();

        /// <summary>
        /// Pops to root.
        /// </summary>
        Task PopToRootAsync();
    }
}
