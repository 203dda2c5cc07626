/*
 * Renders a BottomTabbedPage as a Material bottom navigation bar whose tabs show single-line,
 * ellipsized labels and, for tabs holding a MainNavigationPage, a red count badge.
 * OnElementChanged finds the BottomNavigationView, hooks child additions and reselection, then
 * runs SetupTabbedPage. OnLayout runs it again on every layout, but the _resetShiftModeAndBadges
 * flag limits the real work to once until a child is added. Badges follow the root view's
 * BadgeCount through PropertyChanged handlers; the closures that remove those handlers are kept in
 * _badgeUnsubscribers and run by Dispose. Reselecting the current tab pops the app's navigation to
 * its root.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    // https://developer.xamarin.com/recipes/android/fundamentals/bottom_tabbed_page/add_counter_badge_bottom_navigation_bar/
    internal class BottomTabbedPageRenderer : Xamarin.Forms.Platform.Android.AppCompat.TabbedPageRenderer, NavigationBarView.IOnItemReselectedListener
    {
        private bool _isDisposed;
        private BottomTabbedPage _bottomTabbedPage;
        private BottomNavigationView _bottomNavigationView;
        /// <summary>
        /// Starts true so the first layout configures the bar; cleared after a full setup and set
        /// again by OnChildAdded.
        /// </summary>
        private bool _resetShiftModeAndBadges = true;
        /// <summary>
        /// Holds one closure per badge handler that was subscribed; Dispose runs and clears them so
        /// the root views no longer update this renderer's badges.
        /// </summary>
        private readonly List<System.Action> _badgeUnsubscribers = new List<System.Action>();

        public BottomTabbedPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.TabbedPage> e)
        {
            base.OnElementChanged(e);

            // Unhook the previous page so its child additions no longer mark this renderer for
            // setup.
            if (e.OldElement != null)
            {
                var oldPage = (BottomTabbedPage)e.OldElement;
                oldPage.ChildAdded -= OnChildAdded;
            }

            if (e.NewElement != null)
            {
                _bottomTabbedPage = (BottomTabbedPage)Element;
                _bottomTabbedPage.ChildAdded += OnChildAdded;
                // The bar is found by searching the renderer's view tree and taking the first
                // BottomNavigationView.
                _bottomNavigationView = AndroidTools.GetViewsByType<BottomNavigationView>(ViewGroup).FirstOrDefault();
                // Reselection callbacks arrive at OnNavigationItemReselected on this renderer.
                _bottomNavigationView.SetOnItemReselectedListener(this);
                SetupTabbedPage();
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            // Skip setup once disposed, because Dispose has cleared _bottomTabbedPage, which
            // SetupBadges reads.
            if (_isDisposed) return;
            SetupTabbedPage();
        }

        protected override void Dispose(bool disposing)
        {
            // The guard turns repeated Dispose calls into no-ops.
            if (_isDisposed) return;

            _isDisposed = true;

            // Managed cleanup runs only on an explicit Dispose, not when called with disposing
            // false.
            if (disposing)
            {
                _bottomTabbedPage.ChildAdded -= OnChildAdded;
                _bottomTabbedPage = null!;
                foreach (var unsubscribe in _badgeUnsubscribers)
                {
                    unsubscribe();
                }
                _badgeUnsubscribers.Clear();
            }

            base.Dispose(disposing);
        }

        private void OnChildAdded(object sender, Xamarin.Forms.ElementEventArgs e)
        {
            _resetShiftModeAndBadges = true;
        }

        private void SetupTabbedPage()
        {
            // Nothing to do if no bar was found, or if setup is done and no child has been added
            // since.
            if (_bottomNavigationView is null || !_resetShiftModeAndBadges) return;

            // If the menu view is not yet the first child, return without clearing the flag so the
            // next layout tries again.
            if (_bottomNavigationView.GetChildAt(0) is not BottomNavigationMenuView bottomNavigationMenuView)
            {
                return;
            }

            SetupBadges(bottomNavigationMenuView);
            // Labels are shown on every item, not only on the selected one.
            _bottomNavigationView.LabelVisibilityMode = LabelVisibilityMode.LabelVisibilityLabeled;

            for (var i = 0; i < bottomNavigationMenuView.ChildCount; ++i)
            {
                var bottomNavigationItemView = (BottomNavigationItemView)bottomNavigationMenuView.GetChildAt(i);

                // Both label views of an item get the same single-line settings.
                if (bottomNavigationItemView.FindViewById(Resource.Id.navigation_bar_item_large_label_view) is TextView largeTextView)
                {
                    SetupWrappingSettingsTextView(largeTextView);
                }

                if (bottomNavigationItemView.FindViewById(Resource.Id.navigation_bar_item_small_label_view) is TextView smallTextView)
                {
                    SetupWrappingSettingsTextView(smallTextView);
                }
            }

            // This line is reached only after a full pass, so later layouts skip setup until
            // OnChildAdded sets the flag again.
            _resetShiftModeAndBadges = false;
        }

        private void SetupWrappingSettingsTextView(TextView textView)
        {
            textView.Ellipsize = TextUtils.TruncateAt.End;
            textView.SetMaxLines(1);
            textView.SetPadding(0, 0, 0, 0);
        }

        /// <summary>
        /// Adds at most one BadgeView per menu item. Item i is paired with
        /// _bottomTabbedPage.Children[i], so the menu order must match the page order.
        /// </summary>
        private void SetupBadges(BottomNavigationMenuView bottomNavigationMenuView)
        {
            for (var i = 0; i < bottomNavigationMenuView.ChildCount; i++)
            {
                if (bottomNavigationMenuView.GetChildAt(i) is not BottomNavigationItemView bottomNavigationItemView)
                {
                    continue;
                }

                // An item that already has a BadgeView child is skipped, so a rerun after a child
                // is added does not stack badges.
                var badgeSet = false;

                for (var j = 0; j < bottomNavigationItemView.ChildCount; j++)
                {
                    if (bottomNavigationItemView.GetChildAt(j) is BadgeView)
                    {
                        badgeSet = true;
                    }
                }

                if (badgeSet) continue;

                // Only tabs whose page is a MainNavigationPage get a badge; other tabs stay bare.
                if (_bottomTabbedPage.Children[i] is MainNavigationPage mainNavigationPage)
                {
                    var badgeView = new BadgeView(Context);

                    // The badge sits at the top centre, then moves 5 dp down and 25 dp toward the
                    // end; ToPixels converts dp to pixels for the current density.
                    var layoutParams = new FrameLayout.LayoutParams(
                        ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                    {
                        Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal,
                        TopMargin = (int)Context.ToPixels(5),
                        MarginStart = (int)Context.ToPixels(25)
                    };

                    bottomNavigationItemView.AddView(badgeView, layoutParams);

                    // The count is read only when the navigation page's current page is a
                    // CoreContentPage whose content is a RootTemplatedView; otherwise the caption
                    // starts at "0", which keeps the badge hidden.
                    if (mainNavigationPage.CurrentPage is CoreContentPage mainPage && mainPage.Content is RootTemplatedView view)
                    {
                        // The badge follows the root view's BadgeCount until this renderer is
                        // disposed, which removes the handler.
                        System.ComponentModel.PropertyChangedEventHandler handler = (sender, args) =>
                        {
                            if (args.PropertyName == nameof(RootTemplatedView.BadgeCount))
                            {
                                badgeView.BadgeCaption = view.BadgeCount.ToString();
                            }
                        };
                        view.PropertyChanged += handler;
                        _badgeUnsubscribers.Add(() => view.PropertyChanged -= handler);
                        // Sets the starting caption now, since the handler reacts only to later
                        // changes.
                        badgeView.BadgeCaption = view.BadgeCount.ToString();
                    }
                    else
                    {
                        badgeView.BadgeCaption = "0";
                    }
                }
            }
        }

        /// <summary>
        /// A 24 dp square TextView with a red oval background, which draws it as a circle holding
        /// white, centred, 14 dp text.
        /// </summary>
        private sealed class BadgeView : TextView
        {
            public BadgeView(Context context) : base(context)
            {
                SetTextSize(Android.Util.ComplexUnitType.Dip, 14);
                SetTextColor(Android.Graphics.Color.White);
                Gravity = GravityFlags.Center;
                Background = CreateBackgroundShape();
                SetWidth(DipToPixels(24));
                SetHeight(DipToPixels(24));
                LayoutParameters = new FrameLayout.LayoutParams(
                    ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                {
                    Gravity = GravityFlags.Right | GravityFlags.Top
                };
                ((FrameLayout.LayoutParams)LayoutParameters).SetMargins(0, DipToPixels(5), DipToPixels(15), 0);
            }

            /// <summary>
            /// The cast holds because the constructor sets Background to the ShapeDrawable made by
            /// CreateBackgroundShape.
            /// </summary>
            public Android.Graphics.Color BadgeColor
            {
                set
                {
                    ((Android.Graphics.Drawables.ShapeDrawable)Background).Paint.Color = value;
                    Background.InvalidateSelf();
                }
            }

            /// <summary>
            /// A null, empty or "0" caption hides the badge (Gone), and any other text shows it.
            /// Only the Visible and Gone states are switched; a badge in any other state keeps that
            /// state. Example: "3" on a Gone badge makes it Visible, then "0" makes it Gone again.
            /// </summary>
            public string BadgeCaption
            {
                set
                {
                    Text = value;
                    switch (Visibility)
                    {
                        case ViewStates.Visible:
                            if (string.IsNullOrEmpty(value) || value == "0")
                            {
                                SetVisible(false);
                            }
                            break;
                        case ViewStates.Gone:
                            if (!string.IsNullOrEmpty(value) && value != "0")
                            {
                                SetVisible(true);
                            }
                            break;
                    }
                }
            }

            private Android.Graphics.Drawables.ShapeDrawable CreateBackgroundShape()
            {
                var shape = new Android.Graphics.Drawables.ShapeDrawable(new Android.Graphics.Drawables.Shapes.OvalShape());
                shape.Paint.Color = Android.Graphics.Color.Red;
                shape.Paint.StrokeWidth = 0;
                return shape;
            }

            /// <summary>
            /// Example: at a display density of 2, DipToPixels(24) gives 48 px; the cast drops any
            /// fraction.
            /// </summary>
            private int DipToPixels(int dip)
            {
                return (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, dip, Resources.DisplayMetrics);
            }

            private void SetVisible(bool visible)
            {
                Visibility = (visible) ? ViewStates.Visible : ViewStates.Gone;
                Invalidate();
            }
        }

        /// <summary>
        /// Reselecting the tab that is already selected asks the navigation service to pop to the
        /// root page; the returned task is not awaited.
        /// </summary>
        public void OnNavigationItemReselected(IMenuItem item)
        {
            ServiceLocator.Default.GetService<ICoreNavigationService>().PopToRootAsync();
        }
    }
}
