/*
 * Shows the ViewPager control as a native AndroidX ViewPager, whose pages come from a
 * ViewPagerAdapter built on the element and the pager. The native pager is created once; a new
 * adapter is set for a new element that has items and on each ItemsSource change, and the replaced
 * adapter is disposed through the AdapterChange handler. Position is kept in step both ways: an
 * element change moves the pager without animation, and a page swipe writes the page back to
 * Element.Position.
 */
using System.ComponentModel;
using Android.Content;
using AndroidX.ViewPager.Widget;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ViewPager = ZenreNor.Mobile.Core.XF.Presentation.Controls.ViewPager;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    /// <summary>
    /// Renderer voor de <see cref="ViewPager"/> control, voor Platform Droid.
    /// </summary>
    public class ViewPagerRenderer : ViewRenderer<ViewPager, AndroidX.ViewPager.Widget.ViewPager>
    {
        #region Fields

        /// <summary>
        /// Same object as Control once SetNativeControl has run; kept so Dispose can clear the
        /// adapter and detach the handlers.
        /// </summary>
        private AndroidX.ViewPager.Widget.ViewPager _viewPager;

        #endregion

        #region Constructors & Destructors

        public ViewPagerRenderer(Context context) : base(context)
        {
            // Turns off the base renderer's packaging of the element's children, so page views
            // come only through the adapter.
            AutoPackage = false;
        }

        #endregion

        #region Methods

        protected override void OnElementChanged(ElementChangedEventArgs<ViewPager> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                // ViewPager kan enkel met een Context aangemaakt worden. Native window of control hebben we niet.
                _viewPager = new AndroidX.ViewPager.Widget.ViewPager(Context);
                _viewPager.AdapterChange += OnViewPagerAdapterChange;
                _viewPager.PageSelected += OnViewPagerPageSelected;
                SetNativeControl(_viewPager);
            }

            if (e.NewElement != null)
            {
                // With no ItemsSource the pager stays without an adapter until the ItemsSource
                // property changes.
                if (Element.ItemsSource != null)
                {
                    _viewPager.Adapter = new ViewPagerAdapter(Element, _viewPager);
                    SetViewPagerCurrentItem();
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == ViewPager.ItemsSourceProperty.PropertyName)
            {
                _viewPager.Adapter = new ViewPagerAdapter(Element, _viewPager);
                SetViewPagerCurrentItem();
            }
            if (e.PropertyName == ViewPager.PositionProperty.PropertyName)
            {
                // Dit gebeurt alleen als via databinding de Position op de ViewPager veranderd is. 
                // Normaal gesproken wordt dit stuk code niet uitgevoerd.
                SetViewPagerCurrentItem();
            }
        }

        /// <summary>
        /// After the pager is attached again, the adapter is told its data changed so the pager
        /// rebuilds its pages.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            (_viewPager?.Adapter as ViewPagerAdapter)?.NotifyDataSetChanged();
        }

        /// <summary>
        /// Passes each size change on to the adapter so the page layout follows the new size.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            (_viewPager?.Adapter as ViewPagerAdapter)?.UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_viewPager != null)
                {
                    // Clearing the adapter while the AdapterChange handler is still attached lets
                    // that handler dispose the current adapter before the handlers are removed.
                    _viewPager.Adapter = null;
                    _viewPager.AdapterChange -= OnViewPagerAdapterChange;
                    _viewPager.PageSelected -= OnViewPagerPageSelected;
                    _viewPager = null;
                }
            }
            base.Dispose(disposing);
        }

        private void SetViewPagerCurrentItem()
        {
            _viewPager.SetCurrentItem(Element.Position, animate: false);
        }

        private void OnViewPagerAdapterChange(object sender, AndroidX.ViewPager.Widget.ViewPager.AdapterChangeEventArgs e)
        {
            // OldAdapter is null the first time an adapter is set, so nothing is disposed then.
            e.OldAdapter?.Dispose();
        }

        private void OnViewPagerPageSelected(object sender, AndroidX.ViewPager.Widget.ViewPager.PageSelectedEventArgs e)
        {
            // Writing Position raises a property change that calls SetViewPagerCurrentItem with
            // the page already shown, so the pager does not move again.
            Element.Position = e.Position;
        }

        #endregion
    }
}
