/*
 * Hosts an Android tab container with its tabs at the bottom. Its first tab is a
 * MainNavigationPage whose root page wraps a RootContentView, built from the application resource
 * "InitialTabViewDataTemplate" and bound to an empty view model. When the selected tab changes,
 * the page subscribes to that tab's CurrentViewObservable and copies each value into its own, so
 * listeners follow whichever tab is current. Appearing and disappearing are passed on to the
 * binding context of the current tab's visible page. The modal flag is pushed down to each tab's
 * root page. Explicit disposal reaches disposable children, the binding context and the current
 * subscription.
 */
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;
using TabbedPage = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage;
using ToolbarPlacement = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.ToolbarPlacement;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <inheritdoc cref="TabbedPage"/>
    public class BottomTabbedPage : Xamarin.Forms.TabbedPage, IPage
    {
        #region Fields

        /// <summary>
        /// Guards the explicit IDisposable.Dispose so its cleanup runs only once.
        /// </summary>
        private bool _isDisposed;
        private bool _isShownAsModal;
        private IList<ToolbarItem> _fabToolbarItems = new List<ToolbarItem>();
        /// <summary>
        /// Starts as Disposable.Empty so the first tab change has something harmless to dispose
        /// before it subscribes.
        /// </summary>
        private IDisposable _currentViewDisposable = Disposable.Empty;

        #endregion
        #region Properties

        /// <summary>
        /// Get all floating action buttons.
        /// </summary>
        public IList<FloatingActionButtonItem> FloatingActionButtonItems { get; internal set; } = new List<FloatingActionButtonItem>();

        /// <inheritdoc />
        public ObservableValue<IView?> CurrentViewObservable { get; } = new ObservableValue<IView?>(1);

        #endregion

        /// <inheritdoc />
        public BottomTabbedPage()
        {
            // Swipe paging is turned off, so the user changes tabs only by tapping them.
            On<Android>().SetToolbarPlacement(ToolbarPlacement.Bottom);
            On<Android>().SetIsSwipePagingEnabled(false);
            On<Android>().DisableSmoothScroll();
            // The tab count comes from an asynchronous call, so the off-screen page limit is
            // applied on the main thread after the constructor has returned, not before the first
            // layout.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // The limit is posted to the main thread again, so it is applied there
                    // whichever thread the await resumes on.
                    var maxTabs = await MacAllan.ActionLink.ExecuteAsync<int>("App/GetMaxTabs");
                    Device.BeginInvokeOnMainThread(() => On<Android>().SetOffscreenPageLimit(maxTabs));
                }
                catch (Exception ex)
                {
                    // A failure is only written to debug output, and the off-screen page limit is
                    // left unset.
                    System.Diagnostics.Debug.WriteLine(ex);
                }
            });
            On<Windows>().EnableHeaderIcons();

            //  This empty view model serves as the default binding context
            //  for all new views. The views created as root of this tab container
            //  are dependend of their parent.
            var emptyViewModel = ViewModel.CreateEmpty();
            // Closing the empty root view model closes whatever view model is the container's own
            // binding context.
            emptyViewModel.Closed += OnViewModelCloseAsync;
            // The lookup and both casts throw unless that resource exists and produces a
            // RootContentView, so the page cannot be built without it.
            var rootContentView = (RootContentView)((DataTemplate)Xamarin.Forms.Application.Current.Resources["InitialTabViewDataTemplate"]).CreateContent();
            rootContentView.BindingContext = emptyViewModel;

            // Wrapping the root page in a MainNavigationPage gives the container exactly one tab
            // to start with.
            var rootPage = new CoreContentPage(rootContentView, false);
            Children.Add(new MainNavigationPage(rootPage));
        }

        /// <summary>
        /// Gets an instance of the <see cref="IResourceService"/>.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        #region Implementation of IPage

        private async Task OnViewModelCloseAsync(object sender, ViewModelClosedEventArgs? args)
        {
            await ((IViewModel?) BindingContext).DiscardAndCloseAsync();
        }

        /// <summary>
        /// Resolves through two levels, the selected tab and then that tab's own CurrentPage. It
        /// throws when the selected tab is not an IPage or reports no page.
        /// </summary>
        IPage IPage.CurrentPage => (CurrentPage as IPage)?.CurrentPage ??
                                   throw new NullReferenceException($"{nameof(MainNavigationPage)}: {nameof(CurrentPage)} is empty.");

        /// <inheritdoc />
        public bool DisplayPageTitle { get; set; }

        bool IPage.IsShownAsModal
        {
            get => _isShownAsModal;
            set
            {
                _isShownAsModal = value;

                // Only MainNavigationPage tabs receive the flag, and only when their root page
                // implements IPage.
                foreach (var mainNavigationPage in Children.Where(page => page is MainNavigationPage))
                    if (((MainNavigationPage) mainNavigationPage).RootPage is IPage rootPage)
                        rootPage.IsShownAsModal = _isShownAsModal;
            }
        }

        #endregion
        #region Public Methods

        /// <inheritdoc />
        protected override void OnParentSet()
        {
            base.OnParentSet();

            // Pages reached from this container show a back button with no title text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        /// <inheritdoc />
        protected override void OnAppearing()
        {
            (CurrentPage as MainNavigationPage)?.CurrentPage?.BindingContext.AsViewAppearingAware()?.OnViewAppearing();

            base.OnAppearing();
        }

        /// <inheritdoc />
        protected override void OnDisappearing()
        {
            (CurrentPage as MainNavigationPage)?.CurrentPage?.BindingContext.AsViewDisappearingAware()?.OnViewDisappearing();

            base.OnDisappearing();
        }

        #endregion
        #region Overrides

        protected override void OnTabIndexPropertyChanged(int oldValue, int newValue)
        {
            base.OnTabIndexPropertyChanged(oldValue, newValue);

            // Keeps SelectedItem in step with TabIndex. With three children, a TabIndex of 2
            // selects the third child, while 3 or -1 clears the selection.
            SelectedItem = TabIndex >= 0 && Children?.Count > TabIndex
                ? Children[TabIndex]
                : null;
        }

        /// <inheritdoc />
        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            if (CurrentPage is IPage currentpage)
            {
                // Disposing the previous subscription first means only the newly selected tab
                // feeds CurrentViewObservable.
                _currentViewDisposable?.Dispose();
                _currentViewDisposable = currentpage.CurrentViewObservable.Observable.Subscribe(value => CurrentViewObservable.Value = value);
            }
        }

        protected override void OnPagesChanged(NotifyCollectionChangedEventArgs e)
        {
            // Raises a Children change before base processing, so bindings to the tab list refresh
            // when tabs are added or removed.
            OnPropertyChanged(nameof(Children));
            base.OnPagesChanged(e);
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public void SetViewModel(IViewModel viewModel)
        {
            // This view model is what OnViewModelCloseAsync closes and what explicit disposal
            // disposes.
            BindingContext = viewModel;
        }

        #endregion

        #region IDisposable Support

        void IDisposable.Dispose()
        {
            if (_isDisposed) return;
            _isDisposed = true;

            //  Check if all child pages are disposable.
            foreach (var disposablePage in Children.Where(page => page is IDisposable))
                ((IDisposable)disposablePage).Dispose();

            (BindingContext as IDisposable)?.Dispose();
            // Stops copying values from the selected tab.
            _currentViewDisposable?.Dispose();

            // The public virtual Dispose runs last, so a subclass's cleanup follows the built-in
            // cleanup.
            Dispose();
        }

        /// <inheritdoc />
        public virtual void Dispose()
        {
        }

        #endregion

        #region Implementation of IPage

        bool IPage.SendBackButtonPressed()
        {
            // Gives IPage callers access to the protected base back-button handling.
            return base.SendBackButtonPressed();
        }

        #endregion
    }
}
