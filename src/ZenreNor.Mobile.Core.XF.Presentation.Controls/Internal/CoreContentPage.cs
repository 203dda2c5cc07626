/*
 * Hosts a single RootTemplatedView as a navigation page, so the view can supply the page's title,
 * icon, colours, toolbar items and binding context. The content is set once; the changing callback
 * wires the bindings and flags, and the changed callback shows the view and rebuilds the
 * navigation title view. SetTitleViewAsync runs on the main thread from the constructor and again
 * after each content change. In modal use, the title view's close request re-enters the
 * back-button path, which asks the view model to discard and close instead of popping directly.
 * Dispose unhooks that handler and disposes the title view model, the content and the binding
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.Mobile.Core.Views;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    internal sealed class CoreContentPage : ContentPage, IPage, IDisposable
    {
        /// <summary>
        /// The changing callback runs before the new value is stored, so Content still holds the
        /// old view and can be tested there. The changed callback then puts the view into the page.
        /// </summary>
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(RootTemplatedView), typeof(CoreContentPage), defaultValue: null, BindingMode.OneWay,
            propertyChanged: (b, o, n) => ((CoreContentPage)b).OnContentChanged((RootTemplatedView)n),
            propertyChanging: (b, o, n) => ((CoreContentPage)b).OnContentChanging((RootTemplatedView)n));

        /// <summary>
        /// Set by the one-way binding in OnContentChanging, so it mirrors the content's BadgeCount.
        /// </summary>
        public static readonly BindableProperty BadgeCountProperty = BindableProperty.Create(nameof(BadgeCount), typeof(int), typeof(CoreContentPage), defaultValue: 0, BindingMode.OneWay);
        /// <summary>
        /// When true, CheckIsTitleRequired throws on any appearance or title change that leaves
        /// Title null, empty or whitespace.
        /// </summary>
        private readonly bool _isTitleRequired;

        private ActionSheetItemsList? _actionSheetItems;

        /// <summary>
        /// Set with the content in the constructor and again in OnContentChanged, so observers see
        /// the page's current view.
        /// </summary>
        public ObservableValue<IView> CurrentViewObservable { get; } = new ObservableValue<IView>();
        public bool CanClose { get; set; } = true;

        public CoreContentPage()
        {
            /* We gebruiken deze eigenschap als standaard in de XAML, aangezien de eigenschap in iOS anders bij elk scherm afzonderlijk ingesteld moet worden. */
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);

            /* We zetten by default een lege view bij de navigatie titel view, zodat er altijd de mogelijkheid tot het bijwerken van deze titelbalk is. Bijvoorbeeld het ververs-icoon
             * in de linker ladeknop handlers uit de RefreshableSlideView. */
            NavigationPage.SetTitleView(this, new Label());

            /* Normaliter zou dit in de constructor moeten, maar dat geeft problemen voor Android. */
            Device.InvokeOnMainThreadAsync(() => SetTitleViewAsync());
        }

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Runs the parameterless constructor first, so the safe area, the placeholder title view
        /// and the queued SetTitleViewAsync are in place before the flag is stored.
        /// </summary>
        public CoreContentPage(bool isTitleRequired) : this()
        {
            _isTitleRequired = isTitleRequired;
        }

        public CoreContentPage(RootTemplatedView content, bool isTitleRequired) : this(isTitleRequired)
        {
            // Goes through ContentProperty, so the bindings from OnContentChanging apply. Setting
            // Content again later throws.
            Content = content;
            CurrentViewObservable.Value = content;
        }


        public new RootTemplatedView? Content
        {
            get => (RootTemplatedView)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        private void OnContentChanging(RootTemplatedView? newRootTemplatedView)
        {
            if (Content != null)
            {
                throw new NotSupportedException("Can't set content twice.");
            }

            // Tells the view which page type hosts it before any of its properties are bound.
            newRootTemplatedView.SetParentPageType(GetType());

            // Title and icon follow the view only when the page has no value of its own, so an
            // explicitly set page title wins. A view without a title of its own shows its view
            // model's Title, else the text of the action that made it (see TitleConverter).
            if (!IsSet(TitleProperty))
            {
                var title = new MultiBinding { Converter = TitleConverter.Instance };
                title.Bindings.Add(new Binding(nameof(Title), source: newRootTemplatedView));
                title.Bindings.Add(new Binding("BindingContext.Title", source: newRootTemplatedView));
                title.Bindings.Add(new Binding("BindingContext.ActionExecutingContext", source: newRootTemplatedView));
                SetBinding(TitleProperty, title);
            }

            if (!IsSet(IconImageSourceProperty))
            {
                SetBinding(IconImageSourceProperty, new Binding(nameof(IconImageSource), source: newRootTemplatedView));
            }

            // These four bindings are always set, unlike title and icon, so the page follows the
            // view's colour, badge, binding context and navigation bar flag.
            SetBinding(BackgroundColorProperty, new Binding(nameof(BackgroundColor), source: newRootTemplatedView));
            SetBinding(BadgeCountProperty, new Binding(nameof(RootTemplatedView.BadgeCount), source: newRootTemplatedView));
            SetBinding(BindingContextProperty, new Binding(nameof(BindingContext), source: newRootTemplatedView));
            SetBinding(NavigationPage.HasNavigationBarProperty, new Binding(nameof(HasNavigationBar), source: newRootTemplatedView));

            if (Device.RuntimePlatform != Device.UWP)
            {
                // Outside UWP, toolbar items with Secondary order are left off the page. UWP gets
                // every item.
                newRootTemplatedView.ToolbarItems.ToList().Where(toolbarItem => toolbarItem.Order != ToolbarItemOrder.Secondary).ForEach(item => ToolbarItems.Add(item));
            }
            else
            {
                newRootTemplatedView.ToolbarItems.ForEach(item => ToolbarItems.Add(item));
            }

            // These are one-time copies, not bindings, so later changes on the view do not reach
            // the page. SetTitleViewAsync reads ShowTitle, and HasNavigationBar also feeds the
            // binding set above.
            ShowTitle = newRootTemplatedView.ShowTitle;
            CanClose = newRootTemplatedView.CanClose;
            HasNavigationBar = newRootTemplatedView.HasNavigationBar;
        }

        private void OnContentChanged(RootTemplatedView? newRootTemplatedView)
        {
            // The view only becomes visible here, after all bindings from the changing callback
            // exist.
            base.Content = newRootTemplatedView;
            CurrentViewObservable.Value = newRootTemplatedView;

            // Rebuilt because the decision in SetTitleViewAsync depends on ShowTitle and Content,
            // which only now hold the view's values.
            Device.InvokeOnMainThreadAsync(() => SetTitleViewAsync());
        }

        /// <summary>
        /// The page title from the view's Title, the view model's Title and the executing context of
        /// the action that made the view model, in that order; empty strings are skipped, as a
        /// section's title skips them. The action gives its text only where it has one of its own
        /// (the link's text or its [ActionText]), not its method name.
        /// </summary>
        private sealed class TitleConverter : IMultiValueConverter
        {
            public static TitleConverter Instance { get; } = new TitleConverter();

            /// <summary>
            /// The indices match the order the bindings are added in OnContentChanging. For
            /// example, a view Title of "" and a view model Title of "Orders" give "Orders". With
            /// both empty, the action's own text is used if it has one, else null.
            /// </summary>
            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (values[0] is string viewTitle && !string.IsNullOrEmpty(viewTitle))
                {
                    return viewTitle;
                }

                if (values[1] is string viewModelTitle && !string.IsNullOrEmpty(viewModelTitle))
                {
                    return viewModelTitle;
                }

                if (values[2] is IActionExecutingContext context)
                {
                    var link = (context as ActionExecutionContext)?.ActionLink;
                    return link?.HasCustomText == true ? link.Text : context.Action?.TextAttributeSet == true ? context.Action.Text : null;
                }

                return null;
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        public int BadgeCount
        {
            get => (int)GetValue(BadgeCountProperty);
            set => SetValue(BadgeCountProperty, value);
        }

        bool IPage.IsShownAsModal { get; set; }

        public bool ShowTitle { get; set; }
        public bool HasNavigationBar { get; set; }
        public bool HasAppeared { get; private set; }
        public bool IsDisposed { get; private set; }
        public event EventHandler? Disposing;

        public ActionSheetItemsList? ActionSheetItems
        {
            get => _actionSheetItems;
            private set
            {
                _actionSheetItems = value;
                OnPropertyChanged(nameof(ActionSheetItems));
            }
        }

        IPage IPage.CurrentPage => this;

        protected override void OnAppearing()
        {
            // Set before the base call, so appearing handlers already see the page as shown.
            HasAppeared = true;

            base.OnAppearing();
            Content?.OnAppearing();

            // Checked here as well as on title changes, so a page that appears with an empty
            // required title throws.
            CheckIsTitleRequired();
        }

        protected override void OnDisappearing()
        {
            HasAppeared = false;

            base.OnDisappearing();
            Content?.OnDisappearing();

            // Open alert dialogs and sheets are closed whenever the page leaves the screen. The
            // sheet dismissal is not awaited, and a failure is rethrown on the main thread.
            ServiceLocator.Default.GetService<IAlertDialogService>().Dismiss();
            ServiceLocator.Default.GetService<ISheetService>().DismissAsync(true).ThrowExceptionOnMainThread();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // Runs on every parent change, so the back-button title this page supplies is always
            // empty.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected override void OnPropertyChanged(string propertyName = null!)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == TitleProperty.PropertyName)
            {
                CheckIsTitleRequired();
            }
        }

        internal async Task SetTitleViewAsync()
        {
            var navigationTitleViewViewModelPair = await GetDefaultTitleViewAsync();

            // A non-modal page drops its title view when ShowTitle is set, or when the
            // application's title view is missing or its view model is not an
            // INavigationViewModel. A null pair counts as "not an INavigationViewModel", so
            // outside modal use a null pair always clears it.
            if (!((IPage)this).IsShownAsModal && (ShowTitle || navigationTitleViewViewModelPair?.ViewModel is not INavigationViewModel))
            {
                NavigationPage.SetTitleView(this, null);
                return;
            }

            var rootTemplatedViewContent = Content;
            // From here on the page is modal, or it is non-modal with the application's navigation
            // title view. The application's pair wins. Only a missing pair falls back to a default
            // built from the page Title.
            navigationTitleViewViewModelPair ??= CreateDefaultTitleView(Title);
            if (rootTemplatedViewContent?.ShowTitle ?? false)
            {
                // A content view with ShowTitle replaces the chosen title view with a default one
                // that shows the view's own Title.
                navigationTitleViewViewModelPair = CreateDefaultTitleView(rootTemplatedViewContent.Title as string);
            }

            // An uninitialized view model is initialized before being attached, so the view never
            // binds to a half-built model.
            if (navigationTitleViewViewModelPair.ViewModel is ISupportsInitialization { IsInitialized: false })
            {
                await navigationTitleViewViewModelPair.InitializeViewModelAsync();
                navigationTitleViewViewModelPair.View.SetViewModel(navigationTitleViewViewModelPair.ViewModel);
            }

            if (((IPage)this).IsShownAsModal)
            {
                if (navigationTitleViewViewModelPair.ViewModel is INavigationViewModel navigationViewModel)
                {
                    navigationViewModel.CanClose = rootTemplatedViewContent?.CanClose ?? true;

                    // This method runs at least twice (constructor and content change) and can
                    // reuse a view model. Removing before adding keeps exactly one subscription.
                    navigationViewModel.CloseRequestedEvent -= OnCloseRequestedEvent;
                    navigationViewModel.CloseRequestedEvent += OnCloseRequestedEvent;
                }
            }

            NavigationPage.SetTitleView(this, (View)navigationTitleViewViewModelPair.View);
        }

        /// <summary>
        /// Re-enters OnBackButtonPressed, so a close from the title bar follows the same
        /// discard-and-close path as the hardware back button.
        /// </summary>
        private void OnCloseRequestedEvent(object? sender, EventArgs e) => SendBackButtonPressed();

        private void CheckIsTitleRequired()
        {
            if (_isTitleRequired && string.IsNullOrWhiteSpace(Title))
            {
                // A development check. Tab pages that can be minimized must have a title, and the
                // message names the view's ViewId when there is content.
                throw new NullReferenceException($"Development Notice: Er is geen titel voor {Content?.ViewId ?? "dit scherm"} ingevuld. Dat is verplicht voor schermen die in de tabjes zitten en geminimaliseerd kunnen worden. Corrigeer dit voordat de software aan klanten wordt uitgeleverd.");
            }
        }

        /// <summary>
        /// Copies the items into a new list and publishes it through ActionSheetItems, whose change
        /// notification lets bound UI show the sheet. The returned task is already complete, so
        /// callers do not wait for a choice.
        /// </summary>
        public Task ShowActionSheetAsync(string title, string? subtitle, string cancelText, List<ActionSheetItem> items, bool isCentered)
        {
            var actionSheetItemsList = new ActionSheetItemsList(title, subtitle, cancelText, isCentered);
            foreach (var item in items)
            {
                actionSheetItemsList.Add(item);
            }

            ActionSheetItems = actionSheetItemsList;
            return Task.FromResult(0);
        }

        protected override bool OnBackButtonPressed()
        {
            // Back first closes any open sheet, without waiting for it.
            ServiceLocator.Default.GetService<ISheetService>().DismissAsync(false).ThrowExceptionOnMainThread();

            // Serializes back presses on this page. Each press that finds a live view model starts
            // its own DiscardAndCloseAsync.
            lock (_discardLock)
            {
                if (Content?.BindingContext is IViewModel viewModel && !viewModel.IsDisposed)
                {
                    /* NavigationStack.Count > 1; this page is not root page of the Application. */
                    /* ModalStack.Count > 0; this page is shown modally though Navigation. */
                    if (Navigation.NavigationStack.Count > 1 || Navigation.ModalStack.Count > 0)
                    {
                        // Only a failed discard is handled, by showing the localized
                        // "Errors/BackNavigationFailedError" toast. Success needs no follow-up
                        // here.
                        viewModel.DiscardAndCloseAsync().ContinueWith(_ =>
                        {
                            var service = ServiceLocator.Default.GetService<IResourceService>();
                            ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(service.GetResource("Errors", "BackNavigationFailedError"));
                        }, TaskContinuationOptions.OnlyOnFaulted);
                    }
                }
            }

            // Always true, so the platform never pops the page itself. Closing happens only
            // through the view model when the checks above pass.
            return true;
        }

        private object _discardLock = new object();

        public void Dispose()
        {
            // Repeated calls return here, so everything below runs once.
            if (IsDisposed)
            {
                return;
            }

            /* Check if the title view is shown as a modal to then dispose the viewmodel since the CoreNavigationService is unable to do so. */
            var titleView = NavigationPage.GetTitleView(this);
            if (titleView?.BindingContext is INavigationViewModel viewModel)
            {
                viewModel.CloseRequestedEvent -= OnCloseRequestedEvent;
                (viewModel as IDisposable)?.Dispose();
            }

            // Content is disposed before the binding context, which is bound to the content's
            // binding context. Disposing is raised last, after everything is released.
            IsDisposed = true;
            Content?.Dispose();
            (BindingContext as IDisposable)?.Dispose();

            Disposing?.Invoke(this, EventArgs.Empty);
        }
        bool IPage.SendBackButtonPressed() => base.SendBackButtonPressed();
        internal static IViewViewModelPair CreateDefaultTitleView(string title) => new ViewViewModelPair(() => ServiceLocator.Default.GetService<IViewService>().GetView<INavigationTitleView>(), () => new NavigationViewModel(title));
        internal static async Task<IViewViewModelPair> GetDefaultTitleViewAsync() => await ServiceLocator.Default.GetService<IApplicationService>().GetNavigationPageTitleViewAsync();
    }
}
