/*
 * Provides page navigation on Xamarin Forms' Application.Current.MainPage: replacing the root,
 * pushing onto the main navigation stack, pushing modals, showing sheets, and alert, action-sheet
 * and toast prompts. Most navigation entry points reject a null target pair, open a
 * NavigationTracer scope and hand off to SetRootAsync, NavigateToAsync or PushModalAsync. Each of
 * these subscribes a local OnTargetClosed handler to the view model's Closed event, starts
 * initialization, shows the page, sets IsActive and passes the initialization task to
 * HandleViewModelInitialization. When the target later closes, the handler pops or dismisses the
 * page and gives the view model's result to a setResultAction. The generic overloads route that
 * action into a TaskCompletionSource, so their task ends only when the target closes; the others
 * pass a no-op and finish once the page is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Navigation;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;
using ZenreNor.Mobile.Analytics;
using ZenreNor.MacAllan;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Services
{
    /// <summary>
    /// Provides functionality for navigating between <see cref="CoreContentPage"/> using Xamarin Forms navigation.
    /// </summary>
    public class XamarinNavigationService : INavigationService, ICoreNavigationService
    {
        /// <summary>
        /// Resource group used to look up the "SessionExpired" notice that is logged before
        /// re-authenticating.
        /// </summary>
        private const string AuthenticationGroup = "Authentication";

        /// <summary>
        /// Format text for a null target or view; {0} is filled with the calling interface method's
        /// name through nameof.
        /// </summary>
        private const string TargetNullErrorText = "Attempt {0} without a target view.";

        #region Dependencies

        /// <summary>
        /// Each dependency property resolves its service from ServiceLocator on every access;
        /// nothing is cached in the instance.
        /// </summary>
        private IAuthenticationService AuthenticationService
            => ServiceLocator.Default.GetService<IAuthenticationService>();

        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        private INavigationDiagnosticsService NavigationDiagnosticsService =>
            ServiceLocator.Default.GetService<INavigationDiagnosticsService>();

        #endregion

        #region Public methods

        /// <inheritdoc/>
        public IPage CurrentPage =>
            Xamarin.Forms.Application.Current.MainPage.Last<CoreContentPage>();

        /// <inheritdoc/>
        public IView CurrentView => CurrentPage.CurrentViewObservable.Value;

        #endregion

        #region Private methods

        /// <summary>
        /// Wraps the root <see cref="TemplatedView"/> in a <see cref="CoreContentPage"/>, if not already wrapped.
        /// </summary>
        /// <param name="viewViewModelPair">The current view.</param>
        /// <param name="isTitleRequired">If the title is required for the <see cref="CoreContentPage"/>.</param>
        /// <returns>The <see cref="CoreContentPage"/>.</returns>
        private IPage WrapRootTemplatedViewInPage(IViewViewModelPair viewViewModelPair,
            bool isTitleRequired)
        {
            // A RootTemplatedView is checked first and gets a new CoreContentPage around it;
            // isTitleRequired is passed straight to that page.
            if (viewViewModelPair.View is RootTemplatedView rootTemplatedView)
            {
                return new CoreContentPage(rootTemplatedView, isTitleRequired);
            }

            // A view that is already an IPage is returned unchanged, so isTitleRequired has no
            // effect on it.
            if (viewViewModelPair.View is IPage templatedPage)
            {
                return templatedPage;
            }

            // Any other view type cannot be shown by this service.
            throw new NotSupportedException();
        }

        #endregion

        #region Interface implementations

        /// <summary>
        /// Applies to the page found by Last&lt;CoreContentPage&gt;() on the current main page, the
        /// same lookup CurrentPage uses.
        /// </summary>
        Task ICoreNavigationService.RefreshTitleViewAsync()
        {
            return Xamarin.Forms.Application.Current.MainPage.Last<CoreContentPage>().SetTitleViewAsync();
        }

        /// <summary>
        /// Logs and returns without throwing on a missing target, while the generic overload
        /// throws; this overload completes as soon as the root is replaced, because it passes a
        /// no-op result action.
        /// </summary>
        async Task INavigationService.SetRootPageAsync(IViewViewModelPair target)
        {
            if (target == null || target.View is null)
            {
                LogService.LogError(string.Format(TargetNullErrorText, nameof(INavigationService.SetRootPageAsync)));
                return;
            }

            // The tracer scope is disposed when the root has been set, not when the target closes.
            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                // A BottomTabbedPage is installed as the main page itself; any other view becomes
                // a bare page with no navigation stack.
                if (target.View is BottomTabbedPage)
                {
                    await SetRootAsync<object>(target, _ => { },
                        RootType.BottomTabbedPage);
                }
                else
                {
                    await SetRootAsync<object>(target, _ => { },
                        RootType.None);
                }
            }
        }

        /// <summary>
        /// The returned task completes only when the new root's view model raises Closed and
        /// OnTargetClosed calls tcs.SetResult with its result cast to TResult.
        /// </summary>
        async Task<TResult> INavigationService.SetRootPageAsync<TResult>(IViewViewModelPair target)
        {
            if (target == null || target.View is null)
            {
                var text = string.Format(TargetNullErrorText, nameof(INavigationService.SetRootPageAsync));
                LogService.LogError(text);
                // Unlike the non-generic overload, a missing target surfaces to the caller as a
                // NullReferenceException after being logged.
                throw new NullReferenceException(text);
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                var tcs = new TaskCompletionSource<TResult>();
                if (target.View is BottomTabbedPage)
                {
                    // Not awaited: the call only starts the root change, and
                    // ThrowExceptionOnMainThread lets its failures reach the main thread instead
                    // of being lost.
                    SetRootAsync<TResult>(target, tcs.SetResult, RootType.BottomTabbedPage).ThrowExceptionOnMainThread();
                }
                else
                {
                    SetRootAsync<TResult>(target, tcs.SetResult, RootType.None).ThrowExceptionOnMainThread();
                }

                // Awaiting the completion source keeps the tracer scope open until the target
                // closes.
                return await tcs.Task;
            }
        }

        /// <summary>
        /// Replaces Application.Current.MainPage with the target according to rootType and returns
        /// an already completed task; the result comes later through setResultAction.
        /// </summary>
        private Task SetRootAsync<TResult>(IViewViewModelPair target, Action<TResult> setResultAction, RootType rootType)
        {
            // Subscribed before the page is shown so that a close raised during initialization is
            // still handled.
            target.ViewModel.Closed += OnTargetClosed;
            // Initialization starts now but is not awaited here; HandleViewModelInitialization
            // observes it once the page is in place.
            var initializeTask = InitializeViewAndViewModelAsync(target);
            if (Device.RuntimePlatform == Device.Android)
            {
                // Android calls the last the root page, so you always need a page on init. Otherwise the app crashes.
                Xamarin.Forms.Application.Current.MainPage ??= new Page();
            }
            (Xamarin.Forms.Application.Current.MainPage as IPage)?.Dispose();
            // False: a root page does not require a title.
            var templatedPage = WrapRootTemplatedViewInPage(target, false);
            // MainNavigationPage wraps the page in a new navigation page; BottomTabbedPage and
            // None assign it directly, and the casts throw InvalidCastException if the wrapped
            // page does not match.
            switch (rootType)
            {
                case RootType.MainNavigationPage:
                    Xamarin.Forms.Application.Current.MainPage = new MainNavigationPage((Page)templatedPage);
                    break;
                case RootType.BottomTabbedPage:
                    Xamarin.Forms.Application.Current.MainPage = (BottomTabbedPage)templatedPage;
                    break;
                case RootType.None:
                    Xamarin.Forms.Application.Current.MainPage = (Page)templatedPage;
                    break;
            }

            // Set only after the page has become the main page.
            target.ViewModel.IsActive = true;
            HandleViewModelInitialization(target.ViewModel, initializeTask);

            // Navigation is synchronous here, so nothing is left to await.
            return Task.CompletedTask;

            // Unsubscribes first so a second Closed event does not run the result action again.
            // The root page is not removed; only the result is passed on.
            async Task OnTargetClosed(object sender, ViewModelClosedEventArgs e)
            {
                target.ViewModel.Closed -= OnTargetClosed;
                await e.CloseTaskFunc();
                var result = e.DetermineResultFunc();
                setResultAction((TResult) result);
            }
        }

        /// <summary>
        /// Chooses how a page is hosted: inside a new MainNavigationPage, as a BottomTabbedPage, or
        /// as-is.
        /// </summary>
        enum RootType
        {
            MainNavigationPage,
            BottomTabbedPage,
            None
        }

        /// <summary>
        /// Logs and returns on a missing target; completes after the page has been pushed, since
        /// the result action is a no-op.
        /// </summary>
        async Task INavigationService.NavigateToAsync(IViewViewModelPair target,
            bool popModalOnCommit)
        {
            if (target == null || target.View is null)
            {
                LogService.LogError(string.Format(TargetNullErrorText, nameof(INavigationService.NavigateToAsync)));
                return;
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                await NavigateToAsync<object>(target, _ => { }, popModalOnCommit);
            }
        }

        /// <summary>
        /// Completes only once OnTargetClosed in the private NavigateToAsync sets the result, after
        /// the page has been popped or, in the modal case, after the result is set ahead of closing
        /// the enclosing modal.
        /// </summary>
        async Task<TResult> INavigationService.NavigateToAsync<TResult>(IViewViewModelPair target,
            bool popModalOnCommit)
        {
            if (target == null || target.View is null)
            {
                var text = string.Format(TargetNullErrorText, nameof(INavigationService.NavigateToAsync));
                LogService.LogError(text);
                throw new NullReferenceException(text);
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                var completionSource = new TaskCompletionSource<TResult>();
                // Started without awaiting so the method can wait on the completion source
                // instead; ThrowExceptionOnMainThread carries any failure to the main thread.
                NavigateToAsync<TResult>(target,
                    (TResult result) => { completionSource.SetResult(result); },
                    popModalOnCommit).ThrowExceptionOnMainThread();
                return await completionSource.Task;
            }
        }

        /// <summary>
        /// Pushes the target onto the navigation stack of the MainNavigationPage found by
        /// Last&lt;MainNavigationPage&gt;(). The null-forgiving operator assumes one exists; if the
        /// lookup returns null, the Contains call throws.
        /// </summary>
        private async Task NavigateToAsync<TResult>(IViewViewModelPair target, Action<TResult> setResultAction,
            bool popModalOnCommit)
        {
            var mainNavigationPage = Xamarin.Forms.Application.Current.MainPage.Last<MainNavigationPage>();

            // A modal page without navigation shown over that navigation page has no stack to push on: the target is
            // shown over it as a modal with navigation, so closing the target returns to it.
            if (!mainNavigationPage!.Navigation.NavigationStack.Contains(Xamarin.Forms.Application.Current.MainPage.Last<Page>()))
            {
                // Hands over to the modal path with a navigation wrapper, forwarding the same
                // result action and showing it animated; popModalOnCommit is not used on this
                // path.
                await PushModalAsync(target, setResultAction, RootType.MainNavigationPage, true);
                return;
            }

            // Sent before the authentication check, so listeners can receive
            // NavigatingToViewMessage for a navigation that is then abandoned.
            MessagingService.Send(new NavigatingToViewMessage(target), this);

            // When the session has expired and the target requires a user, only authentication
            // runs: the target is not pushed, no handler is subscribed and setResultAction is
            // never called.
            if (!AuthenticationService.IsAuthenticated && target.ViewModel.IsUserAuthenticationRequired)
            {
                LogService.LogNotice(ResourceService.GetResource(AuthenticationGroup, "SessionExpired"));
                await AuthenticationService.AuthenticateAsync();
                return;
            }
            
            // Subscribed and initialization started before PushAsync, so the view model is bound
            // to the view by the time the page appears.
            target.ViewModel.Closed += OnTargetClosed;
            var initializeTask = InitializeViewAndViewModelAsync(target);
            var page = WrapRootTemplatedViewInPage(target, false);
            // Pushing onto this stack requires a Page, so the IPage returned by the wrapper is
            // cast.
            await mainNavigationPage!.Navigation.PushAsync((Xamarin.Forms.Page) page);
            target.ViewModel.IsActive = true;

            // Sent only after the push finished and IsActive is true, unlike the navigating
            // message.
            MessagingService.Send(new NavigatedToViewMessage(target), this);
            HandleViewModelInitialization(target.ViewModel, initializeTask);

            async Task OnTargetClosed(object sender, ViewModelClosedEventArgs e)
            {
                // Unsubscribing first makes the handler run once per push even if Closed is raised
                // again.
                target.ViewModel.Closed -= OnTargetClosed;
                // The close work finishes before the result is read, so DetermineResultFunc sees
                // its outcome.
                await e.CloseTaskFunc();
                var result = e.DetermineResultFunc();

                switch (e.CloseType)
                {
                    case ViewModelCloseType.Committed:
                        // Committing inside a navigation stack that is itself a modal shown over
                        // the page below, with popModalOnCommit set, sets the result first. It then
                        // commits and closes the view model of the stack's first page, which closes
                        // the whole modal rather than popping this one page. A tab's stack in a
                        // tabbed modal (the patient page) only pops this page.
                        if (mainNavigationPage!.Navigation.ModalStack.Contains(mainNavigationPage) && popModalOnCommit)
                        {
                            // The result is set before CommitAndCloseAsync runs on the stack's
                            // first view model, whose own close then pops the modal.
                            setResultAction((TResult) result);
                            // The first page's BindingContext is cast to IViewModel; a page bound
                            // to anything else would make this cast throw.
                            await ((IViewModel) mainNavigationPage.Navigation.NavigationStack.First().BindingContext)
                                .CommitAndCloseAsync();
                        }
                        else
                        {
                            // The page is popped before the result is set, so code that resumes on
                            // the result already sees the previous page on top.
                            await PopPageAsync(mainNavigationPage);
                            setResultAction((TResult) result);
                        }

                        break;
                    case ViewModelCloseType.Closed:
                        await PopPageAsync(mainNavigationPage);
                        setResultAction((TResult) result);
                        break;
                    case ViewModelCloseType.Cancelled:
                        // Cancel leaves the page on the stack and only reports the result.
                        setResultAction((TResult) result);
                        break;
                    default:
                        // Any close type other than the three handled ones throws out of the event
                        // handler.
                        throw new NotSupportedException();
                }
            }

            // Pops whatever page is on top of the stack, expected to be the target, and disposes
            // it if it is an IPage.
            static async Task PopPageAsync(MainNavigationPage navigationPage)
            {
                var poppedPage = await navigationPage.Navigation.PopAsync();
                (poppedPage as IPage)?.Dispose();
            }
        }

        /// <summary>
        /// Shows the target as a bare modal with no navigation stack; logs and returns on a missing
        /// target.
        /// </summary>
        async Task INavigationService.PushModalAsync(IViewViewModelPair target, bool isAnimated = true)
        {
            if (target == null || target.View is null)
            {
                LogService.LogError(string.Format(TargetNullErrorText, nameof(INavigationService.PushModalAsync)));
                return;
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                await PushModalAsync<object>(target, _ => { }, RootType.None, isAnimated);
            }
        }

        /// <summary>
        /// The returned task completes on the target's Committed, on a Closed that passes the
        /// discard prompt, or on Cancelled, as handled in the private PushModalAsync.
        /// </summary>
        async Task<TResult> INavigationService.PushModalAsync<TResult>(IViewViewModelPair target,
            bool isAnimated = true)
        {
            if (target == null || target.View is null)
            {
                var text = string.Format(TargetNullErrorText, nameof(INavigationService.PushModalAsync));
                LogService.LogError(text);
                throw new NullReferenceException(text);
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                var tcs = new TaskCompletionSource<TResult>();
                PushModalAsync<TResult>(target, tcs.SetResult, RootType.None, isAnimated).ThrowExceptionOnMainThread();
                return await tcs.Task;
            }
        }

        /// <summary>
        /// Sets the target as root inside a new MainNavigationPage so later NavigateToAsync calls
        /// have a stack to push on.
        /// </summary>
        async Task INavigationService.SetRootPageWithNavigation(IViewViewModelPair target)
        {
            if (target == null || target.View is null)
            {
                LogService.LogError(string.Format(TargetNullErrorText, nameof(INavigationService.SetRootPageWithNavigation)));
                return;
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                await SetRootAsync<object>(target, _ => { }, RootType.MainNavigationPage);
            }
        }

        /// <summary>
        /// Unlike the other generic overloads, SetRootAsync is awaited here; it returns a completed
        /// task, so control moves straight on to waiting for the result.
        /// </summary>
        async Task<TResult> INavigationService.SetRootPageWithNavigation<TResult>(IViewViewModelPair target)
        {
            if (target == null || target.View is null)
            {
                var text = string.Format(TargetNullErrorText, nameof(INavigationService.SetRootPageWithNavigation));
                LogService.LogError(text);
                throw new NullReferenceException(text);
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                var tcs = new TaskCompletionSource<TResult>();
                await SetRootAsync<TResult>(target, tcs.SetResult,
                    RootType.MainNavigationPage);
                return await tcs.Task;
            }
        }

        /// <summary>
        /// Wraps the target in its own MainNavigationPage before presenting it modally, so pages
        /// pushed from it stack inside the modal.
        /// </summary>
        async Task INavigationService.PushModalWithNavigationAsync(IViewViewModelPair target, bool isAnimated)
        {
            if (target == null || target.View is null)
            {
                LogService.LogError(string.Format(TargetNullErrorText, nameof(INavigationService.PushModalWithNavigationAsync)));
                return;
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                await PushModalAsync<object>(target, _ => { }, RootType.MainNavigationPage, isAnimated);
            }
        }

        /// <summary>
        /// Waits for the modal's result; commits made deeper in this modal's stack with
        /// popModalOnCommit reach it through the first page's CommitAndCloseAsync in
        /// NavigateToAsync.
        /// </summary>
        async Task<TResult> INavigationService.PushModalWithNavigationAsync<TResult>(IViewViewModelPair target, bool isAnimated)
        {
            if (target == null || target.View is null)
            {
                var text = string.Format(TargetNullErrorText, nameof(INavigationService.PushModalWithNavigationAsync));
                LogService.LogError(text);
                throw new NullReferenceException(text);
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                var tcs = new TaskCompletionSource<TResult>();
                PushModalAsync<TResult>(target, tcs.SetResult, RootType.MainNavigationPage, isAnimated)
                    .ThrowExceptionOnMainThread();
                return await tcs.Task;
            }
        }

        /// <summary>
        /// isDiscardPagesMessageEnabled is not read; the modal is always shown without animation.
        /// </summary>
        async Task ICoreNavigationService.PushModalWithNavigationAsync(IViewViewModelPair target,
            Func<Task> onTargetClosedFunc,
            bool isDiscardPagesMessageEnabled)
        {
            if (target == null || target.View is null)
            {
                LogService.LogError(string.Format(TargetNullErrorText, nameof(INavigationService.PushModalWithNavigationAsync)));
                return;
            }

            using (NavigationTracer.Start(target.View.GetType(), default(ShowViewMode)))
            {
                // A BottomTabbedPage is presented directly; any other view gets a navigation
                // wrapper.
                if (target.View is BottomTabbedPage)
                {
                    // The result is discarded; once the modal closes, onTargetClosedFunc is
                    // started without waiting for it, and ThrowExceptionOnMainThread carries its
                    // failures to the main thread.
                    await PushModalAsync<object>(target, _ => { onTargetClosedFunc().ThrowExceptionOnMainThread(); },
                        RootType.BottomTabbedPage, false);
                }
                else
                {
                    await PushModalAsync<object>(target, _ => { onTargetClosedFunc().ThrowExceptionOnMainThread(); },
                        RootType.MainNavigationPage, false);
                }
            }
        }

        /// <summary>
        /// Presents the target modally over the current main page's navigation and calls
        /// setResultAction from OnTargetClosed. On an expired session it only authenticates and
        /// returns, so no result is ever set.
        /// </summary>
        private async Task PushModalAsync<TResult>(IViewViewModelPair target, Action<TResult> setResultAction,
            RootType rootType,
            bool isAnimated)
        {
            // A missing main page means there is no navigation to push on, so this fails
            // immediately instead of later.
            var navigation = Xamarin.Forms.Application.Current.MainPage?.Navigation ??
                             throw new NullReferenceException("MainPage contains no Page.");
            // rootType's name is recorded with the push; the matching pop record carries null.
            var navigationRecord =
                new NavigationRecord(NavigationType.Push, target, isAnimated, rootType.ToString());
            NavigationDiagnosticsService.AddNavigationRecord(navigationRecord);
            // A title is required only when the target's view model is in Selection mode; the cast
            // assumes the view model derives from ViewModel.
            var templatedPage = WrapRootTemplatedViewInPage(target,
                ((ViewModel) target.ViewModel).Mode == ViewModelMode.Selection);
            // Marked before the push so the page knows it is modal from the start.
            templatedPage.IsShownAsModal = true;

            MessagingService.Send(new NavigatingToViewMessage(target), this);

            if (!AuthenticationService.IsAuthenticated && target.ViewModel.IsUserAuthenticationRequired)
            {
                LogService.LogNotice(ResourceService.GetResource(AuthenticationGroup, "SessionExpired"));
                await AuthenticationService.AuthenticateAsync();
                return;
            }

            target.ViewModel.Closed += OnTargetClosed;

            var initializeTask = InitializeViewAndViewModelAsync(target);

            switch (rootType)
            {
                case RootType.MainNavigationPage:
                    // Pushes a new MainNavigationPage, so PopModalAsync later removes that wrapper
                    // together with the target.
                    await navigation.PushModalAsync(new MainNavigationPage((Page)templatedPage), isAnimated)
                        .WithActivityIndicatorAsync();
                    break;
                // BottomTabbedPage and None share a branch: both present the wrapped page itself.
                case RootType.BottomTabbedPage:
                case RootType.None:
                    await navigation.PushModalAsync((Xamarin.Forms.Page) templatedPage, isAnimated)
                        .WithActivityIndicatorAsync();
                    break;
            }

            target.ViewModel.IsActive = true;

            MessagingService.Send(new NavigatedToViewMessage(target), this);

            HandleViewModelInitialization(target.ViewModel, initializeTask);

            async Task OnTargetClosed(object sender, ViewModelClosedEventArgs e)
            {
                // sender is cast to ViewModel for ModalDiscardPromptResultAsync, so a Closed event
                // raised with another sender type would throw.
                var viewModel = (ViewModel) sender;

                switch (e.CloseType)
                {
                    case ViewModelCloseType.Committed:
                        await e.CloseTaskFunc();
                        var resultOnCommit = e.DetermineResultFunc();
                        await PopModalAsync();
                        setResultAction((TResult) resultOnCommit);
                        break;
                    case ViewModelCloseType.Closed:
                        // A plain close first asks the view model whether changes may be
                        // discarded, then lets the close work veto it through CloseTaskFunc's
                        // boolean.
                        var canClose = await viewModel.ModalDiscardPromptResultAsync();

                        if (canClose)
                        {
                            canClose = await e.CloseTaskFunc();
                        }

                        // If either step refuses, the modal stays open, no result is set and the
                        // handler stays subscribed, so a later close request is handled again.
                        if (canClose)
                        {
                            var resultOnClosed = e.DetermineResultFunc();
                            await PopModalAsync();
                            setResultAction((TResult) resultOnClosed);
                        }
                        break;
                    // Cancel does not pop the modal or unsubscribe the handler.
                    case ViewModelCloseType.Cancelled:
                        await e.CloseTaskFunc();
                        var resultOnCancel = e.DetermineResultFunc();
                        setResultAction((TResult) resultOnCancel);
                        // Replaced with a no-op so a later Committed or Closed on the same modal
                        // does not call SetResult on the completion source a second time, which
                        // would throw.
                        setResultAction = _ => { };
                        break;
                }
            }

            // Records the pop and unsubscribes before checking the stack, so even a refused pop
            // stops further close handling for this target.
            async Task PopModalAsync()
            {
                NavigationDiagnosticsService.AddNavigationRecord(
                    new NavigationRecord(NavigationType.Pop, target, isAnimated, null));
                target.ViewModel.Closed -= OnTargetClosed;
                // An empty modal stack is logged and the diagnostic queue is written out, without
                // throwing.
                if (navigation.ModalStack.Count < 1)
                {
                    LogService.LogError(string.Format("Attempt to Pop Modal without Modal Stack."));
                    NavigationDiagnosticsService.LogQueue();
                    return;
                }

                // Pops the top modal, which is the target or its MainNavigationPage wrapper, and
                // disposes it when it is an IPage.
                var popModalPage = await navigation.PopModalAsync(isAnimated).WithActivityIndicatorAsync();
                (popModalPage as IPage)?.Dispose();
            }
        }

        #endregion

        #region Sheet

        /// <summary>
        /// Shows the target in a sheet through ISheetService and returns the view model's result
        /// once it closes. Unlike the other entry points it has no null check or tracer scope, and
        /// on an expired session it returns a new object instead of a result.
        /// </summary>
        async Task<object> ICoreNavigationService.PushSheetAsync(IViewViewModelPair target)
        {
            if (!AuthenticationService.IsAuthenticated && target.ViewModel.IsUserAuthenticationRequired)
            {
                LogService.LogNotice(ResourceService.GetResource(AuthenticationGroup, "SessionExpired"));
                await AuthenticationService.AuthenticateAsync();
                return new object();
            }

            var taskCompletionSource = new TaskCompletionSource<object>();

            // The page is wrapped first so OnTargetClosed can dispose this same instance after
            // setting the result.
            var page = WrapRootTemplatedViewInPage(target, false);
            target.ViewModel.Closed += OnTargetClosed;
            var initializeTask = InitializeViewAndViewModelAsync(target);

            // The callback runs DiscardResultAsync on the thread pool without waiting for it;
            // whatever close that raises is handled by OnTargetClosed.
            await ServiceLocator.Default.GetService<ISheetService>().ShowPageAsync(page, () =>
            {
                Task.Run(async () => await target.ViewModel.DiscardResultAsync())
                    .ThrowExceptionOnMainThread();
            }, false);

            target.ViewModel.IsActive = true;

            HandleViewModelInitialization(target.ViewModel, initializeTask);

            // Suspends until OnTargetClosed sets the completion source.
            return await taskCompletionSource.Task;

            async Task OnTargetClosed(object sender, ViewModelClosedEventArgs e)
            {
                // Unsubscribed first so a second Closed event cannot call SetResult again and
                // throw.
                target.ViewModel.Closed -= OnTargetClosed;

                // Unlike the navigation and modal handlers, no CloseTaskFunc is awaited before the
                // result is read.
                var result = e.DetermineResultFunc();

                switch (e.CloseType)
                {
                    case ViewModelCloseType.Committed:
                    case ViewModelCloseType.Closed:
                        // The sheet is dismissed without animation before the result is released
                        // to the awaiting caller.
                        await ServiceLocator.Default.GetService<ISheetService>().DismissAsync(false);
                        taskCompletionSource.SetResult(result);
                        break;
                    // Cancel leaves the sheet shown and only reports the result.
                    case ViewModelCloseType.Cancelled:
                        taskCompletionSource.SetResult(result);
                        break;
                    default:
                        throw new NotSupportedException();
                }

                // You don't want to dispose of the page right before SetResult gets to the awaited PushSheetAsync call!
                // (If you don't, you get a NotSupported exception here, in the async function following that awaited PushSheetAsync call on a sheet that asks if you want to leave.)
                page.Dispose();
            }
        }

        #endregion

        #region Prompts
        /// <summary>
        /// A null cancel label defaults to the "CloseCommand" resource. The result is true for any
        /// answer other than cancel.
        /// </summary>
        async Task<bool> INavigationService.DisplayAlertAsync(string title, string message, string accept, string cancel)
        {
            cancel ??= ResourceService.GetResource("Commands", "CloseCommand");
            return !(await ServiceLocator.Default.GetService<IAlertDialogService>()
                .ShowAsync(title, message, accept, cancel)).IsCancel;
        }

        /// <summary>
        /// The action sheet is shown by the page found by Last&lt;CoreContentPage&gt;() on the main
        /// page.
        /// </summary>
        Task INavigationService.ShowActionSheetAsync(string title, string? subtitle,
            string? cancelText, List<ActionSheetItem> items, bool isCentered)
        {
            return Xamarin.Forms.Application.Current.MainPage.Last<CoreContentPage>()
                .ShowActionSheetAsync(title, subtitle, cancelText, items, isCentered);
        }

        /// <summary>
        /// Returns the Text of the chosen entry as reported by the alert dialog service.
        /// </summary>
        async Task<string> INavigationService.ShowOptionSheetAsync(string title, string cancel,
            string destruction, params string[] buttons)
        {
            return (await ServiceLocator.Default.GetService<IAlertDialogService>().ShowAsync(title, buttons,
                cancel, destruction)).Text;
        }

        /// <summary>
        /// When the current page has no content, the toast is skipped and a completed task is
        /// returned.
        /// </summary>
        Task INavigationService.ShowToastAsync(string message, bool hideToastWhenDone, int toastDuration,
            ToastType toastType)
        {
            var content = Xamarin.Forms.Application.Current.MainPage.Last<CoreContentPage>().Content;
            if (content != null)
            {
                return content.ShowToastAsync(message, toastType, hideToastWhenDone, toastDuration);
            }

            return Task.CompletedTask;
        }
        #endregion

        #region Private helper methods
        /// <summary>
        /// Starts view model initialization before binding the view model to the view and returns
        /// the unawaited task, so the page can be shown while initialization runs.
        /// </summary>
        private Task InitializeViewAndViewModelAsync(IViewViewModelPair target)
        {
            var initializeTask = target.InitializeViewModelAsync();
            target.View.SetViewModel(target.ViewModel);
            return initializeTask;
        }
        
        #endregion

        /// <summary>
        /// Adapts typed picker delegates to object-based ones, creates the selection dialog through
        /// ActionLinkFactory and shows it as a modal with navigation, returning that modal's bool
        /// result.
        /// </summary>
        public async Task<bool> SelectObjectWithFreeText<T>(IEnumerable<T> pickerItems,
            string title, string placeholderText,
            Func<T, string> getDisplayValue,
            Func<string, T>? createObjectFromFreeText,
            Func<string, T, bool> doesSearchStringApply,
            Action<T> itemSelectedCallback,
            bool freeValueAllowed = true,
            Func<T, string>? getSubDisplayValue = null,
            bool resetable = true,
            Func<T, IImageObjectModelField>? getHiXImageField = null)
        {
            // getDisplayValue and doesSearchStringApply are required; every other delegate is
            // optional.
            if (getDisplayValue == null) throw new Exception("GetDisplayValue cannot be null");
            if (doesSearchStringApply == null) throw new Exception("DoesSearchStringAply cannot be null");

            var convertedPickerItems = pickerItems.Cast<object>();
            Func<object, string> convertedGetDisplayValue = obj => getDisplayValue((T)obj);

            // Stays typed as Func<string, T>; it is only wrapped, not converted to object.
            Func<string, T>? convertedCreateObjectFromFreeText = null;
            if (createObjectFromFreeText != null)
                convertedCreateObjectFromFreeText = str => createObjectFromFreeText(str);

            Func<string, object, bool>
                convertedDoesSearchStringApply = (str, obj) => doesSearchStringApply(str, (T)obj);

            Action<object> convertedItemSelectionCallback = obj => itemSelectedCallback((T)obj);

            // Without getSubDisplayValue every item gets an empty subtitle instead of a null
            // delegate.
            Func<object, string> convertedGetSubDisplayValue = item => String.Empty;
            if (getSubDisplayValue != null) convertedGetSubDisplayValue = obj => getSubDisplayValue((T)obj);

            Func<object, IImageObjectModelField>? convertedGetHiXImageField = null;
            if (getHiXImageField != null) convertedGetHiXImageField = obj => getHiXImageField((T)obj);

            var viewViewModelPair = await ActionLinkFactory
                .Create("Dialog/SelectObjectWithFreeTextView",
                    convertedPickerItems, title, placeholderText, convertedGetDisplayValue,
                    convertedCreateObjectFromFreeText,
                    convertedDoesSearchStringApply,
                    convertedItemSelectionCallback,
                    freeValueAllowed,
                    convertedGetSubDisplayValue,
                    resetable,
                    convertedGetHiXImageField)
                .ExecuteAsync<IViewViewModelPair>();
            // A null pair from the factory returns false without showing anything; otherwise the
            // result is whatever the dialog's modal sets on close.
            return viewViewModelPair is not null &&
                   await ((INavigationService)this).PushModalWithNavigationAsync<bool>(
                       viewViewModelPair, isAnimated: true);
        }

        /// <summary>
        /// Logs a faulted initialization; otherwise calls OnInitialized. A cancelled task also
        /// reaches OnInitialized, because IsCompleted is true for cancelled tasks as well.
        /// </summary>
        private void HandleViewModelInitialization(IViewModel viewModel, Task initializeTask)
        {
            // ExecuteSynchronously runs the continuation on the thread that completes the task;
            // the continuation task itself is not observed.
            initializeTask.ContinueWith(tsk =>
            {
                if (tsk.IsFaulted && !(tsk.Exception is null))
                {
                    LogService.LogException(tsk.Exception, $"Error while initializing {viewModel.GetType().Name}");
                }
                else if (tsk.IsCompleted)
                {
                    viewModel.OnInitialized();
                }
            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Pops the stack of the MainNavigationPage found by Last&lt;MainNavigationPage&gt;() down
        /// to its first page.
        /// </summary>
        public Task PopToRootAsync()
        {
            return Xamarin.Forms.Application.Current.MainPage.Last<MainNavigationPage>().Navigation.PopToRootAsync();
        }

        /// <summary>
        /// Delegates to the same MainNavigationPage that PopToRootAsync works on.
        /// </summary>
        public bool IsCurrentPageRoot()
        {
            return Xamarin.Forms.Application.Current.MainPage.Last<MainNavigationPage>().IsCurrentPageRoot();
        }
    }
}
