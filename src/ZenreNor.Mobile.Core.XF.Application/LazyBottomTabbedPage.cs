/*
 * Hosts bottom tabs whose pages come from one of two bindable sources: a list of ready
 * view/view-model pairs, which are wrapped and shown at once, or a list of shell action
 * containers, whose actions produce a pair only when the tab is first selected unless lazy loading
 * is turned off. Each tab is a MainNavigationPage around a CoreContentPage. The private builder
 * list is kept in the same order as ActionSource and Children, so an index found in one addresses
 * the others. Changing the current tab loads a pending builder, raises appearing and disappearing
 * callbacks, deactivates the previous view model and starts initialization of the new one.
 * LoadPage hooks each view model's Closed event so that closing a tab's view model discards and
 * closes the view model bound to this page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Shell;
using ZenreNor.Mobile.Core.XF.Application.ViewModels;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Binding = Xamarin.Forms.Binding;

namespace ZenreNor.Mobile.Core.XF.Application
{
    /// <summary>
    ///     Wraps a bottom navigation pagse which navigates between the newly created <see cref="LazyBottomTabbedPage" /> pages
    /// </summary>
    public class LazyBottomTabbedPage : BottomTabbedPage
    {
        /// <summary>
        /// True while OnActionsSourceChanged rebuilds Children; OnCurrentPageChanged returns at
        /// once while it is set, so the page switches caused by clearing the tabs do no loading or
        /// notification.
        /// </summary>
        private bool _isActionSourceChanging;
        /// <summary>
        /// One builder per shell action container, kept in ActionSource order so that index i here
        /// matches Children[i]; replaced as a whole on each ActionSource change.
        /// </summary>
        private List<LazyPageBuilder> _pageBuilders = new List<LazyPageBuilder>();
        /// <summary>
        /// Tab that was current at the last handled page change; used to send the disappearing call
        /// and to deactivate its view model.
        /// </summary>
        private Page _previousPage;

        /// <summary>
        ///     Defines the <see cref="ActionSourceProperty" />.
        /// </summary>
        public static readonly BindableProperty ActionSourceProperty =
            BindableProperty.Create(nameof(ActionSource), typeof(IEnumerable<ShellActionContainer>),
                typeof(LazyBottomTabbedPage),
                null, BindingMode.OneWay, null,
                (b, o, n) => ((LazyBottomTabbedPage)b).OnActionsSourceChanged((IEnumerable<ShellActionContainer>)o, (IEnumerable<ShellActionContainer>)n));

        /// <summary>
        ///     Defines the <see cref="ViewViewModelPairSourceProperty" />.
        /// </summary>
        public static readonly BindableProperty ViewViewModelPairSourceProperty =
            BindableProperty.Create(nameof(ViewViewModelPairSource), typeof(IEnumerable<IViewViewModelPair>),
                typeof(BottomTabbedPage),
                null, BindingMode.OneWay, null,
                (b, o, n) => ((LazyBottomTabbedPage)b)
                    .ViewViewModelPairSourceChanged((IEnumerable<IViewViewModelPair>)o, (IEnumerable<IViewViewModelPair>)n));

        /// <summary>
        ///     Defines the <see cref="LazyLoadingEnabledProperty" />
        /// </summary>
        public static readonly BindableProperty LazyLoadingEnabledProperty =
            BindableProperty.Create(nameof(LazyLoadingEnabled), typeof(bool), typeof(LazyBottomTabbedPage), true,
                BindingMode.OneWay);

        /// <summary>
        ///     Initiliazes a new instance of <see cref="LazyBottomTabbedPage" />
        /// </summary>
        public LazyBottomTabbedPage()
        {
        }

        /// <summary>
        ///     Gets or sets the source of the actions which must be executed to retrieve a <see cref="IViewViewModelPair" />.
        /// </summary>
        public IEnumerable<ShellActionContainer> ActionSource
        {
            get => (IEnumerable<ShellActionContainer>)GetValue(ActionSourceProperty);
            set => SetValue(ActionSourceProperty, value);
        }

        /// <summary>
        ///     Gets or sets the source of the <see cref="IViewViewModelPair" /> which are used as child pages.
        /// </summary>
        public IEnumerable<IViewViewModelPair> ViewViewModelPairSource
        {
            get => (IEnumerable<IViewViewModelPair>)GetValue(ViewViewModelPairSourceProperty);
            set => SetValue(ViewViewModelPairSourceProperty, value);
        }
        private void ViewViewModelPairSourceChanged(IEnumerable<IViewViewModelPair> oldPairSource,
            IEnumerable<IViewViewModelPair> newPairSource)
        {
            // Every existing tab is disposed and removed first, so a new pair source fully
            // replaces the old tabs rather than adding to them.
            ClearChildren();

            if (newPairSource != null)
            {
                // Tabs are added in the source's order, so the pair at position i becomes
                // Children[i].
                for (var i = 0; i < newPairSource.Count(); i++)
                {
                    var viewViewModelPair = newPairSource.ElementAt(i);
                    // The direct cast requires each non-null View to be a RootTemplatedView; a
                    // view of another type throws InvalidCastException here.
                    var content = (RootTemplatedView)viewViewModelPair.View;

                    if (viewViewModelPair.ViewModel != null)
                    {
                        // Initialization starts only once: a view model that is already
                        // initializing is left alone and not marked active, while an already
                        // initialized one is just activated below.
                        if (!viewViewModelPair.ViewModel.IsInitialized &&
                            !viewViewModelPair.ViewModel.IsInitializing)
                        {
                            // The callback passed to InitializeAsync reports whether the view
                            // supports filtering, reading HasFilter on the UI thread and
                            // completing the task with it, or with false for a view without
                            // ISupportsFilter.
                            viewViewModelPair.ViewModel
                                .InitializeAsync(() =>
                                {
                                    var tcs = new TaskCompletionSource<bool>();
                                    ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
                                    {
                                        if (viewViewModelPair.View is ISupportsFilter)
                                            tcs.SetResult(((ISupportsFilter)viewViewModelPair.View).HasFilter);
                                        else 
                                            tcs.SetResult(false);
                                    });
                                    return tcs.Task;
                                }).ContinueWith(_ =>
                                {
                                    // OnInitialized runs after InitializeAsync's task ends,
                                    // whether it succeeded or not, and is posted to the main
                                    // thread because a ContinueWith continuation may run on a pool
                                    // thread.
                                    Device.BeginInvokeOnMainThread(() =>
                                    {
                                        viewViewModelPair.ViewModel?.OnInitialized();
                                    });
                                });
                            // IsActive is set right after initialization starts, without waiting
                            // for it to finish.
                            viewViewModelPair.ViewModel.IsActive = true;
                        }
                        else if (viewViewModelPair.ViewModel.IsInitialized)
                        {
                            viewViewModelPair.ViewModel.IsActive = true;
                        }
                    }

                    // The view gets its view model before being wrapped; LoadPage then sets the
                    // same view model as the navigation page's binding context and puts the view
                    // into the content page.
                    viewViewModelPair.View.SetViewModel(viewViewModelPair.ViewModel);
                    var coreContentPage = new CoreContentPage(content, true);
                    ((IPage)coreContentPage).IsShownAsModal = ((IPage)this).IsShownAsModal;
                    var mainNavigationPage = new MainNavigationPage(coreContentPage);
                    LoadPage(viewViewModelPair, mainNavigationPage);
                    Children.Add(mainNavigationPage);
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating if the pages are loaded on visible or in the background.
        /// </summary>
        /// <remarks>Defaults to true, wich will load the next bottomtabpage when it becomes visible.</remarks>
        public bool LazyLoadingEnabled
        {
            get => (bool)GetValue(LazyLoadingEnabledProperty);
            set => SetValue(LazyLoadingEnabledProperty, value);
        }

        private void ClearChildren()
        {
            // Children that implement IDisposable are disposed before being removed, since after
            // Clear they are no longer reachable from here.
            Children.OfType<IDisposable>().ForEach(disposable => disposable.Dispose());
            Children.Clear();
        }

        /// <summary>
        ///     Invoked when the <see cref="ActionSource" /> Changes.
        /// </summary>
        private async void OnActionsSourceChanged(object oldValue, object newValue)
        {
            // Diffs the old and new container lists with Contains: containers that disappeared are
            // unhooked and their tab disposed, containers present in both keep their builder and
            // page, and new ones get a fresh builder and page. Example: old [A, B], new [B, C]
            // disposes A's tab, reuses B's builder and page from index 1 and creates C's.
            try
            {
                _isActionSourceChanging = true;

                // A null source on either side is treated as empty, so setting ActionSource to
                // null removes every tab.
                var oldActionContainers = oldValue as IEnumerable<ShellActionContainer> ?? Enumerable.Empty<ShellActionContainer>();
                var newActionContainers = newValue as IEnumerable<ShellActionContainer> ?? Enumerable.Empty<ShellActionContainer>();

                foreach (var shellActionContainer in oldActionContainers)
                {
                    if (!newActionContainers.Contains(shellActionContainer))
                    {
                        shellActionContainer.PropertyChanged -= ShellActionContainerPropertyChanged;
                        // The tab to dispose is found by the container's index in the old list,
                        // which relies on the disposable children being in the same order as the
                        // old containers.
                        Children.OfType<IDisposable>()
                            .ElementAt(oldActionContainers.IndexOf(shellActionContainer))
                            .Dispose();
                    }
                }

                IList<Page> newPages = new List<Page>();
                var newPageBuilders = new List<LazyPageBuilder>();

                foreach (var shellActionContainer in newActionContainers)
                {
                    if (oldActionContainers.Contains(shellActionContainer))
                    {
                        var indexOf = oldActionContainers.IndexOf(shellActionContainer);
                        // The builder and page are taken from the container's old index, since
                        // _pageBuilders and Children still hold the old order at this point.
                        newPageBuilders.Add(_pageBuilders.ElementAt(indexOf));
                        newPages.Add(Children.ElementAt(indexOf));
                    }
                    else
                    {
                        var pageBuilder = new LazyPageBuilder(shellActionContainer);

                        // Awaited one at a time, so with lazy loading off each new tab's action
                        // runs and loads before the next container is processed.
                        var mainNavigationPage = await CreateNewNavigationPage(shellActionContainer, pageBuilder);
                        // The builder records the page Id so later page changes can match the
                        // selected tab to its builder.
                        pageBuilder.Id = mainNavigationPage.Id;
                        newPageBuilders.Add(pageBuilder);
                        newPages.Add(mainNavigationPage);
                    }
                }

                // Builders and Children are swapped only after every page exists, leaving both
                // lists aligned with the new ActionSource order.
                _pageBuilders.Clear();
                _pageBuilders.AddRange(newPageBuilders);
                Children.Clear();

                // The flag is cleared before the pages are re-added, so the page changes raised by
                // Children.Add are handled normally by OnCurrentPageChanged.
                _isActionSourceChanging = false;
                newPages.ForEach(page => Children.Add(page));

                // This does nothing when a page change already loaded the current tab, because
                // LoadPageAsync marks the builder loaded first.
                InitializeCurrentPage();
            }
            finally
            {
                // Resets the flag even if creating or loading a page throws, so later page changes
                // are not suppressed.
                _isActionSourceChanging = false;
            }
        }

        private async Task<MainNavigationPage> CreateNewNavigationPage(ShellActionContainer shellActionContainer,
            LazyPageBuilder lazyPageBuilder)
        {
            // Subscribing here lets later Icon, Title and ShellAction changes on the container
            // update this tab; the handler is removed when the container leaves ActionSource.
            shellActionContainer.PropertyChanged += ShellActionContainerPropertyChanged;
            var coreContentPage =
                new CoreContentPage(false);

            // The title is bound to the container's Title only when TitleProperty has no local
            // value on the container; the binding keeps the tab title in step with later changes.
            if (!shellActionContainer.IsSet(TitleProperty))
            {
                coreContentPage.SetBinding(TitleProperty, new Binding("Title", source: shellActionContainer));
            }

            if (!coreContentPage.IsSet(IconImageSourceProperty) && !coreContentPage.IsSet(IconImageSourceProperty))
            {
                DetermineIcon(coreContentPage, shellActionContainer);
            }

            ((IPage)coreContentPage).IsShownAsModal = ((IPage)this).IsShownAsModal;
            // BindingContext starts as an empty string until LoadPage replaces it with the view
            // model; the as-casts in OnCurrentPageChanged then fall through to the inner page's
            // binding context.
            var navigationPage = new MainNavigationPage(coreContentPage) {BindingContext = string.Empty };

            // With lazy loading off the action runs now; otherwise the page stays an empty
            // placeholder until its tab becomes current.
            if (!LazyLoadingEnabled)
                await LoadPageAsync(lazyPageBuilder, navigationPage);

            return navigationPage;
        }

        private void InitializeCurrentPage()
        { 
            // Looks for the builder whose Id matches the current tab, has an action and is not
            // loaded yet, loads it and then initializes the navigation page's inner page; only the
            // first match is handled.
            foreach (var lazyPageBuilder in _pageBuilders)
            {
                if (CurrentPage != null && lazyPageBuilder.ShellActionContainer.ShellAction != null &&
                    !lazyPageBuilder.IsLoaded && lazyPageBuilder.Id == CurrentPage.Id)
                {
                    LoadPageAsync(lazyPageBuilder, (MainNavigationPage) CurrentPage).ContinueWith(_ =>
                    {
                        // The continuation runs after loading finishes and reads CurrentPage again
                        // at that moment.
                        InitializePage(((MainNavigationPage) CurrentPage).CurrentPage);
                    });
                    return;
                }
            }            
        }

        private void DetermineIcon(CoreContentPage coreContentPage, ShellActionContainer shellActionContainer)
        {
            // An ImageValue is converted through ImageValueToImageSourceConverter and an
            // ImageSource is used as is; a null icon or any other type leaves the page's icon
            // unchanged.
            var icon = shellActionContainer.Icon;
            if (icon != null)
            {
                if (icon is ImageValue imageValue)
                {
                    coreContentPage.IconImageSource =
                        new ImageValueToImageSourceConverter().Convert(imageValue,
                            coreContentPage.GetType(), null, System.Globalization.CultureInfo.CurrentCulture) as ImageSource;
                }
                else if (icon is ImageSource source)
                    coreContentPage.IconImageSource = source;
            }
        }

        private void ShellActionContainerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var shellActionContainer = (ShellActionContainer)sender;
            // The sender's position in ActionSource is used as the tab index, which holds because
            // Children is rebuilt in ActionSource order.
            var indexOf = ActionSource.IndexOf(shellActionContainer);
            var coreContentPage = (CoreContentPage)((MainNavigationPage)Children[indexOf]).RootPage;

            if (e.PropertyName == ShellActionContainer.IconProperty.PropertyName)
            {
                DetermineIcon(coreContentPage, shellActionContainer);
            }
            else if (e.PropertyName == ShellActionContainer.TitleProperty.PropertyName)
            {
                // Same rule as in CreateNewNavigationPage: the title binding is applied again only
                // when the container has no local TitleProperty value.
                if (!shellActionContainer.IsSet(TitleProperty))
                {
                    coreContentPage.SetBinding(TitleProperty,
                        new Binding("Title", source: shellActionContainer));
                }
            }
            // Checked apart from the Icon and Title branches; once a container gets its action,
            // the current tab may now be loadable, so InitializeCurrentPage tries again.
            if (e.PropertyName == ShellActionContainer.ShellActionPropertyKey.BindableProperty.PropertyName)
            {
                InitializeCurrentPage();
            }
        }

        private async Task LoadPageAsync(LazyPageBuilder page, MainNavigationPage mainNavigationPage)
        {
            // Marked loaded before any await, so a second page change or InitializeCurrentPage
            // call arriving during the load does not run the action twice.
            page.IsLoaded = true;
            await Task.Delay(5);
            // The action's result is the view/view-model pair shown in this tab.
            var viewViewmodelPair = await page.ShellActionContainer.ShellAction.ExecuteAsync<IViewViewModelPair>();
            LoadPage(viewViewmodelPair, mainNavigationPage);
        }

        private void LoadPage(IViewViewModelPair newPair, MainNavigationPage mainNavigationPage)
        {
            // The inner content page inherits this binding context, which InitializePage reads to
            // start initialization.
            mainNavigationPage.BindingContext = newPair.ViewModel;

            if (newPair.View is RootTemplatedView rootTemplatedView)
            {
                // The view is told its host page type and placed as the content page's content,
                // and its OnAppearing is raised right after.
                rootTemplatedView.SetParentPageType(mainNavigationPage.CurrentPage.GetType());
                ((CoreContentPage)mainNavigationPage.CurrentPage).Content = rootTemplatedView;
                rootTemplatedView.OnAppearing();
            }

            // View-level Initialize is only called when this page is bound to a
            // ShellPatientViewModel.
            if (BindingContext is ShellPatientViewModel)
            {
                if (newPair.View is ISupportsInitializationViewFunctions functions)
                {
                    functions.Initialize();
                }
            }

            // Declared before it is assigned so the lambda can unsubscribe itself.
            AsyncEventHandler<ViewModelClosedEventArgs> closedHandler = null;
            closedHandler = async (sender, e) =>
            {
                // If the patient shell refuses to discard its minimized pages, nothing is closed
                // and the handler stays attached for the next Closed event.
                if (BindingContext is ShellPatientViewModel shellPatientViewModel &&
                    !await shellPatientViewModel.CanDiscardMinimalizedPagesAsync())
                    return;
                // Closing a tab's view model closes the view model bound to this whole page, not
                // just the tab.
                await ((ViewModel)BindingContext).DiscardAndCloseAsync();
                newPair.ViewModel.Closed -= closedHandler;
            };
            newPair.ViewModel.Closed += closedHandler;
        }

        private bool CurrentPageIsValid => CurrentPage != null;

        /// <inheritdoc />
        protected override async void OnCurrentPageChanged()
        {
            if (_isActionSourceChanging) return;
            // TabIndex follows the selected child; for the third tab IndexOf gives 2, and -1 is
            // used only when Children is null.
            if (CurrentPageIsValid)
                TabIndex = Children?.IndexOf(CurrentPage) ?? (Children?.Count >= 0 ? 0 : -1);

            if (_pageBuilders != null)
            {
                foreach (var lazyPageBuilder in _pageBuilders)
                {
                    if (CurrentPage != null && lazyPageBuilder.ShellActionContainer.ShellAction != null &&
                        !lazyPageBuilder.IsLoaded && lazyPageBuilder.Id == CurrentPage.Id)
                    {
                        // Awaited, so the appearing calls below already see the loaded view model.
                        await LoadPageAsync(lazyPageBuilder, (MainNavigationPage) CurrentPage);
                        break;
                    }
                }
            }
            else
            {
                return;
            }

            // The tab's own binding context is tried first; for a navigation page still holding
            // its empty-string placeholder the as-cast gives null and the inner page's binding
            // context is used instead.
            var appearingAware = CurrentPage?.BindingContext as IViewAppearingAware ??
                                 (CurrentPage as MainNavigationPage)?.CurrentPage?.BindingContext as IViewAppearingAware;
            var disappearingAware = _previousPage?.BindingContext as IViewDisappearingAware ??
                                    (_previousPage as MainNavigationPage)?.CurrentPage?.BindingContext as IViewDisappearingAware;

            // No appearing or disappearing calls are made when the same tab is reported again.
            if (_previousPage != CurrentPage)
            {
                disappearingAware?.OnViewDisappearing();
                appearingAware?.OnViewAppearing();
            }

            // The previous tab's inner view model is deactivated; the new one is activated by
            // InitializePage below.
            if (_previousPage is MainNavigationPage
                navigationPage && navigationPage.CurrentPage != null &&
                navigationPage.CurrentPage.BindingContext is IViewModel previousViewModel)
                previousViewModel.IsActive = false;


            // Recorded before calling base so the next change compares against this tab.
            _previousPage = CurrentPage;

            base.OnCurrentPageChanged();
            
            var page = (((CurrentPage as MainNavigationPage)?.CurrentPage) ?? CurrentPage);
            // The page's title is copied to this page only when the inner page has no custom title
            // view.
            if (page != null && NavigationPage.GetTitleView(page) == null)
                Title = page?.Title;

            InitializePage(page);
        }

        private void InitializePage(Page page)
        {
            // Only binding contexts implementing ISupportsInitialization are handled, and the
            // casts to IViewModel below expect them to implement IViewModel as well.
            if (page?.BindingContext is ISupportsInitialization initializable)
            {
                if (!initializable.IsInitialized && !initializable.IsInitializing)
                {
                    initializable.InitializeAsync(() =>
                    {
                        var tcs = new TaskCompletionSource<bool>();
                        var disposable = Disposable.Empty;
                        // The task completes from the first view the page's CurrentViewObservable
                        // emits, with that view's HasFilter or false, and the subscription is
                        // disposed after that first value.
                        if (page is IPage p)
                            disposable = p.CurrentViewObservable.Observable.Subscribe(view =>
                            {
                                try
                                {
                                    ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
                                    {
                                        if (view is ISupportsFilter)
                                            tcs.SetResult(((ISupportsFilter)view).HasFilter);
                                        else 
                                            tcs.SetResult(false);
                                    });
                                }   
                                finally
                                {
                                    disposable?.Dispose();
                                }

                            });
                        return tcs.Task;
                    }).ContinueWith(t =>
                    {
                        // OnInitialized is posted to the main thread after initialization ends,
                        // reading the page's binding context at that moment.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            (page.BindingContext as IViewModel)?.OnInitialized();
                        });
                    });
                    
                    ((IViewModel)page.BindingContext).IsActive = true;
                }
                else if (initializable.IsInitialized)
                {
                    ((IViewModel)page.BindingContext).IsActive = true;
                }
            }
        }
    }
}
