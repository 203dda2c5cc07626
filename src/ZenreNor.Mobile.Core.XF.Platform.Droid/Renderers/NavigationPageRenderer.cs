/*
 * Routes the toolbar's navigation button to the navigation page's back-button handling by putting
 * a MenuClickListener on the toolbar. The listener is set again when the current page changes,
 * when the page appears, after a configuration change, and when a current BottomTabbedPage
 * switches tab. For a BottomTabbedPage current page the renderer subscribes to its
 * CurrentPageChanged; that handler unsubscribes itself and runs setup again, while disappearing or
 * a PreviousPage change removes the subscription. The element must be a MainNavigationPage,
 * because it is cast without a check.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using AndroidX.AppCompat.Widget;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using Java.Lang;
using Java.Lang.Reflect;
using Xamarin.Forms;
using AndroidNavigationPageRenderer = Xamarin.Forms.Platform.Android.AppCompat.NavigationPageRenderer;
using MainNavigationPage = ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal.MainNavigationPage;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    /// <summary>
    /// Stelt de renderer met bijhorende logica in voor de <see cref="MainNavigationPage"/> op het Android platform.
    /// </summary>
    internal class NavigationPageRenderer : AndroidNavigationPageRenderer
    {
        #region Properties

        /// <summary>
        /// Derives from Java.Lang.Object so Android can call it as a native listener; a click calls
        /// SendBackButtonPressed, so the toolbar button goes through the page's back-button
        /// handling.
        /// </summary>
        private class MenuClickListener : Java.Lang.Object, Android.Views.View.IOnClickListener
        {
            private readonly NavigationPage _navigationPage;

            public MenuClickListener(NavigationPage navigationPage)
            {
                _navigationPage = navigationPage;
            }	        

            #region IOnClickListener implementation

            public void OnClick(Android.Views.View v)
            {
                _navigationPage.SendBackButtonPressed();
            }

            #endregion
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Standaard constructor van deze klasse.
        /// </summary>
        /// <param name="context">De context in <see cref="Android.Content.Context"/> van waaruit deze klasse wordt aangesproken.</param>
        public NavigationPageRenderer(Context context) : base(context) { }

        #endregion

        #region Fields

        private MainNavigationPage _navigationPage;
        /// <summary>
        /// Set once in Dispose; the tab-change handler and listener setup check it so they do no
        /// work on a disposed renderer.
        /// </summary>
        private bool _isDisposed;

        #endregion

        #region Properties

        /// <summary>
        /// Looked up by resource id on each access; it is null when the layout has no view with the
        /// id toolbar, and callers check for that.
        /// </summary>
        private AndroidX.AppCompat.Widget.Toolbar Toolbar => FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Context.Resources.GetIdentifier("toolbar", "id", Context.PackageName));

        #endregion

        #region Methods       

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<NavigationPage> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                MainNavigationPage mainNavigationPage = (MainNavigationPage) e.OldElement;
                mainNavigationPage.Appearing -= OnNavigationPageAppearing;
                mainNavigationPage.Disappearing -= OnNavigationDisappearing;
            }

            if (e.NewElement != null)
            {
                // Element is read instead of e.NewElement because base.OnElementChanged has
                // already set it to the new page.
                _navigationPage = (MainNavigationPage) Element;
                _navigationPage.Appearing += OnNavigationPageAppearing;
                _navigationPage.Disappearing += OnNavigationDisappearing;
            }
        }

        protected override async void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(NavigationPage.CurrentPage):
                    await SetupCurrentPageAsync();
                    break;
                // A BottomTabbedPage that becomes PreviousPage loses its tab-change subscription,
                // so its tab switches no longer reset the listener.
                case nameof(MainNavigationPage.PreviousPage):
                    CleanupPreviousPage();
                    break;
                default:
                    return;
            }
        }

        private async void OnNavigationPageAppearing(object sender, EventArgs e) => await SetupCurrentPageAsync();

        private void OnNavigationDisappearing(object sender, EventArgs e) => CleanupCurrentPage();

        /// <summary>
        /// Functie die wordt opgeroepen bij het vrijgeven van de <see cref="NavigationPageRenderer"/>.
        /// </summary>
        /// <param name="disposing"> Geeft aan dat de vrijgave werd geïnitieerd door de methode <see cref="VisualElementRenderer{TElement,TNativeView}.Dispose()"/></param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes a second Dispose call skip the unsubscription; the base Dispose
            // still runs each time.
            if (!_isDisposed)
            {
                _isDisposed = true;
                _navigationPage.Appearing -= OnNavigationPageAppearing;
                _navigationPage.Disappearing -= OnNavigationDisappearing;
                _navigationPage = null;
            }
            base.Dispose(disposing);
        }

        protected async override void OnConfigurationChanged(Configuration newConfig)
        {
            // Reset sometimes overwritten navigation click listener
            base.OnConfigurationChanged(newConfig);
            // Yielding lets the current call return first, so the listener is set after the base
            // configuration handling has run.
            await Task.Yield();
            SetupNavigationOnClickListener();
        }

        /// <summary>
        /// Completes synchronously; a BottomTabbedPage current page gets a CurrentPageChanged
        /// subscription before the listener is set, and any other page only gets the listener.
        /// </summary>
        private Task SetupCurrentPageAsync()
        {
            if (!(_navigationPage.CurrentPage is BottomTabbedPage bottomTabbedPage))
            {
                SetupNavigationOnClickListener();
                return Task.FromResult(0);
            }
            bottomTabbedPage.CurrentPageChanged += OnTabbedPageCurrentPageChanged;
            SetupNavigationOnClickListener();
            return Task.FromResult(0);
        }

        private void CleanupCurrentPage()
        {
            if (!(_navigationPage.CurrentPage is BottomTabbedPage bottomTabbedPage))
            {
                return;
            }
            bottomTabbedPage.CurrentPageChanged -= OnTabbedPageCurrentPageChanged;
        }

        private void CleanupPreviousPage()
        {
            if (!(_navigationPage.PreviousPage is BottomTabbedPage bottomTabbedPage))
            {
                return;
            }
            bottomTabbedPage.CurrentPageChanged -= OnTabbedPageCurrentPageChanged;
        }

        private async void OnTabbedPageCurrentPageChanged(object sender, EventArgs e)
        {
            ((BottomTabbedPage)sender).CurrentPageChanged -= OnTabbedPageCurrentPageChanged;
            if (_isDisposed)
            {
                return;
            }
            await SetupCurrentPageAsync();
        }

        private void SetupNavigationOnClickListener()
        {
            if (!_isDisposed && Toolbar != null)
            {
                // Each call makes a new listener for the current navigation page, which replaces
                // the listener the toolbar had.
                Toolbar.SetNavigationOnClickListener(new MenuClickListener(_navigationPage));
            }
        }

        #endregion
    }
}
