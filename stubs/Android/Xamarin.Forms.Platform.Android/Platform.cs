// Stand-in for the page host of Xamarin.Forms' Android platform (Platform): it shows the application's main page and
// its modal pages, sends Appearing and Disappearing as pages come on and off the screen (giving a page the renderer
// registered for its type), and passes the back button to the page on top. The launcher reads what is on screen from Platform.Current.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The host of the application's pages on the screen, and the navigation for modal pages.
    /// </summary>
    public sealed partial class Platform : INavigation
    {
        private readonly Application _application;
        private readonly global::Android.Content.Context _context;
        private readonly List<Page> _modalStack = new List<Page>();
        /// <summary>
        /// The pages on screen, outermost first, each holding the next as its current page.
        /// </summary>
        private List<Page> _shown = new List<Page>();
        private bool _started;

        internal Platform(Application application, global::Android.Content.Context context)
        {
            _application = application;
            _context = context;
            _application.PropertyChanged += OnApplicationPropertyChanged;
            Current = this;
            ShowMainPage();
        }

        /// <summary>
        /// Gets the platform of the loaded application, or null before one is loaded.
        /// </summary>
        public static Platform Current { get; private set; }

        /// <summary>
        /// Gets the page on screen: the innermost current page of the top modal page, or of the main page.
        /// </summary>
        public Page CurrentPage => _shown.LastOrDefault();

        /// <inheritdoc />
        public IReadOnlyList<Page> ModalStack => _modalStack.ToList();

        /// <inheritdoc />
        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        /// <summary>
        /// Shows the pages once the activity has started: from then on they appear.
        /// </summary>
        internal void Start()
        {
            _started = true;
            Update();
        }

        /// <summary>
        /// Passes the back button to the page on top; a modal page that does not handle it is popped.
        /// Returns whether the press was handled.
        /// </summary>
        internal bool SendBackButtonPressed()
        {
            var top = _modalStack.LastOrDefault();
            if (top == null) return _application.MainPage?.SendBackButtonPressed() ?? false;

            if (!top.SendBackButtonPressed())
            {
                PopModalAsync(false);
            }

            return true;
        }

        /// <inheritdoc />
        public Task PushModalAsync(Page modal) => PushModalAsync(modal, true);

        /// <inheritdoc />
        public Task PushModalAsync(Page modal, bool animated)
        {
            modal.Parent = _application;
            ((NavigationProxy)modal.Navigation).Inner = this;
            _modalStack.Add(modal);
            Update();
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task<Page> PopModalAsync() => PopModalAsync(true);

        /// <inheritdoc />
        public Task<Page> PopModalAsync(bool animated)
        {
            if (_modalStack.Count == 0) throw new InvalidOperationException("No modal page to pop.");

            var modal = _modalStack[_modalStack.Count - 1];
            _modalStack.RemoveAt(_modalStack.Count - 1);
            Update();
            modal.Parent = null;
            return Task.FromResult(modal);
        }

        /// <inheritdoc />
        public void InsertPageBefore(Page page, Page before) => throw NoNavigationPage();

        /// <inheritdoc />
        public Task<Page> PopAsync() => throw NoNavigationPage();

        /// <inheritdoc />
        public Task<Page> PopAsync(bool animated) => throw NoNavigationPage();

        /// <inheritdoc />
        public Task PopToRootAsync() => throw NoNavigationPage();

        /// <inheritdoc />
        public Task PopToRootAsync(bool animated) => throw NoNavigationPage();

        /// <inheritdoc />
        public Task PushAsync(Page page) => throw NoNavigationPage();

        /// <inheritdoc />
        public Task PushAsync(Page page, bool animated) => throw NoNavigationPage();

        /// <inheritdoc />
        public void RemovePage(Page page) => throw NoNavigationPage();

        private static Exception NoNavigationPage() => new InvalidOperationException("Page navigation needs a NavigationPage on Android.");

        private void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage)) ShowMainPage();
        }

        /// <summary>
        /// A new main page replaces the modal pages shown over the old one.
        /// </summary>
        private void ShowMainPage()
        {
            // The application's navigation, which the main page's navigation leads to, hands modal pages to this
            // platform.
            if (_application.MainPage?.Navigation is NavigationProxy pageNavigation && pageNavigation.Inner is NavigationProxy applicationNavigation)
            {
                applicationNavigation.Inner = this;
            }

            var modals = _modalStack.ToList();
            _modalStack.Clear();
            Update();
            modals.ForEach(modal => modal.Parent = null);
        }

        private void OnShownPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(NavigationPage.CurrentPage)) Update();
        }

        /// <summary>
        /// Works out the pages on screen; pages that left it disappear, pages that came on it appear.
        /// </summary>
        private void Update()
        {
            if (!_started) return;

            var shown = new List<Page>();
            for (var page = _modalStack.LastOrDefault() ?? _application.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
            {
                shown.Add(page);
            }

            foreach (var page in _shown.Except(shown))
            {
                page.PropertyChanged -= OnShownPagePropertyChanged;
                page.SendDisappearing();
            }

            foreach (var page in shown.Except(_shown))
            {
                // A page whose type has a registered renderer (an app's ExportRenderer) gets it, as on a device.
                if (GetRenderer(page) == null && Registrar.Registered.GetHandlerType(page.GetType()) != null)
                {
                    SetRenderer(page, CreateRendererWithContext(page, _context));
                }

                page.PropertyChanged += OnShownPagePropertyChanged;
                page.SendAppearing();
            }

            _shown = shown;
        }
    }
}
