/*
 * Mirrors a BottomToolbar element's ToolbarItems into the menu of an Android Toolbar. The native
 * Toolbar is created on first attach. On each collection change notification or reassignment of
 * ToolbarItems, the menu is cleared and rebuilt with one always-shown item per ToolbarItem, and
 * visibility is then recomputed. Icons load asynchronously under a cancellation source owned by
 * the current rebuild, so only the latest rebuild can set icons. A dictionary from each
 * ToolbarItem to its native item lets later Text or IsEnabled changes update the title colour and
 * enabled state without a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.Specialized;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Android.Graphics.Drawables;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    class BottomToolbarRenderer : ViewRenderer<BottomToolbar, Toolbar>
    {
        /// <summary>
        /// Cleared at the start of each rebuild and refilled during it; a ToolbarItem that appears
        /// twice in the collection makes Add throw ArgumentException.
        /// </summary>
        private readonly Dictionary<ToolbarItem, IMenuItem> _buttonItemsDictionary = new Dictionary<ToolbarItem, IMenuItem>();
        /// <summary>
        /// Owned by the current rebuild; its token is handed to every icon load that rebuild
        /// starts.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public BottomToolbarRenderer(Android.Content.Context context) : base(context)
        { }

        protected override Toolbar CreateNativeControl()
        {
            return new Toolbar(Context);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<BottomToolbar> e)
        {
            base.OnElementChanged(e);

            // The Toolbar is created once and kept when the renderer is reattached to another
            // element.
            if (Control == null)
                SetNativeControl(CreateNativeControl());

            // Unhooking the old collection keeps its changes from rebuilding the menu of the new
            // element. Collections that do not raise CollectionChanged are only picked up when
            // ToolbarItems itself is reassigned.
            if (e.OldElement != null)
            {
                if (e.OldElement.ToolbarItems is INotifyCollectionChanged tmpElement)
                    tmpElement.CollectionChanged -= OnToolbarItemsChanged;
            }

            if (e.NewElement != null)
            {
                if (e.NewElement.ToolbarItems is INotifyCollectionChanged tmpElement)
                    tmpElement.CollectionChanged += OnToolbarItemsChanged;

                UpdateToolbar();
                UpdateToolbarVisibilty();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == BottomToolbar.ToolbarItemsProperty.PropertyName)
                UpdateToolbar();
            else if (e.PropertyName == BottomToolbar.IsToolbarVisibleProperty.PropertyName)
                UpdateToolbarVisibilty();
        }

        private void OnToolbarItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateToolbar();
        }

        /// <summary>
        /// Menu item click listener
        /// </summary>
        class GenericMenuClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
        {
            readonly Action _callback;

            public GenericMenuClickListener(Action callback)
            {
                _callback = callback;
            }

            /// <summary>
            /// Returning true marks the click as handled.
            /// </summary>
            public bool OnMenuItemClick(IMenuItem item)
            {
                _callback.Invoke();

                return true;
            }
        }

        private void UpdateToolbar()
        {
            // Cancelling the previous source cancels the tokens of icon loads still pending from
            // the prior rebuild.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();

            // With a null or empty collection the menu is not touched here, and the visibility
            // call at the end hides the control.
            if (Element.ToolbarItems != null && Element.ToolbarItems.Any())
            {
                Control.Menu.Clear();
                _buttonItemsDictionary.Clear();

                foreach (var tmpElement in Element.ToolbarItems)
                {
                    var menuItem = Control.Menu.Add(tmpElement.Text);

                    //get icon on background thread
                    if (!string.IsNullOrEmpty(tmpElement.Icon))
                    {
                        // The continuation checks the token of this rebuild, so any later rebuild
                        // suppresses this icon; it runs on the UI thread.
                        var token = _cancellationTokenSource.Token;
                        AndroidTools.GetBitmapAsync(tmpElement.Icon, Context, token)
                                    .ContinueWith(tsk =>
                                     {
                                         if (tsk.IsFaulted)
                                         {
                                             // Reading Exception marks the fault as observed, so
                                             // it is not raised later as an unobserved task
                                             // exception.
                                             var ignored = tsk.Exception;
                                             return;
                                         }
                                        //still visible?
                                         if (!token.IsCancellationRequested && tsk.Status == TaskStatus.RanToCompletion)
                                         {
                                             menuItem.SetIcon(new BitmapDrawable(Resources, tsk.Result));
                                         }
                                     }, TaskScheduler.FromCurrentSynchronizationContext());
                    }

                    SetMenuItemTextColor(menuItem, tmpElement.Text, tmpElement.IsEnabled);
                    menuItem.SetEnabled(tmpElement.IsEnabled);
                    menuItem.SetShowAsAction(ShowAsAction.Always);
                    // Activate runs the ToolbarItem's Clicked handlers and command through the
                    // Forms controller interface.
                    menuItem.SetOnMenuItemClickListener(new GenericMenuClickListener(((IMenuItemController)tmpElement).Activate));

                    //Update the button state when IsEnabled changed
                    tmpElement.PropertyChanged -= OnToolbarItemPropertyChanged;
                    tmpElement.PropertyChanged += OnToolbarItemPropertyChanged;

                    _buttonItemsDictionary.Add(tmpElement, menuItem);
                }

                // The resource must hold a Xamarin.Forms.Color; any other type throws
                // InvalidCastException at this cast.
                if (Xamarin.Forms.Application.Current.Resources.ContainsKey("ToolbarBackgroundBrush"))
                    Control.SetBackgroundColor(((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["ToolbarBackgroundBrush"]).ToAndroid());
            }

            UpdateToolbarVisibilty();
        }

        private void UpdateToolbarVisibilty()
        {
            // All three conditions must hold to show the toolbar; for example, IsToolbarVisible
            // true with zero items gives IsVisible false.
            Element.IsVisible = Element.IsToolbarVisible && Element.ToolbarItems != null && Element.ToolbarItems.Any();
        }

        private void OnToolbarItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Items that are not in the dictionary, such as ones dropped by the last rebuild, are
            // ignored.
            if (sender is ToolbarItem tmpSender && _buttonItemsDictionary.TryGetValue(tmpSender, out var menuItem))
            {
                SetMenuItemTextColor(menuItem, tmpSender.Text, tmpSender.IsEnabled);
                menuItem.SetEnabled(tmpSender.IsEnabled);
            }
        }

        /// <summary>
        /// Enabled items get a SpannableString coloured over its whole length with
        /// ToolbarForegroundBrush; disabled items, or a missing resource, get the plain text.
        /// </summary>
        private void SetMenuItemTextColor(IMenuItem menuItem, string text, bool isEnbaled)
        {
            if (Xamarin.Forms.Application.Current.Resources.ContainsKey("ToolbarForegroundBrush") && isEnbaled)
            {
                var tmpText = new Android.Text.SpannableString(text);
                tmpText.SetSpan(new Android.Text.Style.ForegroundColorSpan(((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["ToolbarForegroundBrush"]).ToAndroid()), 0, tmpText.Length(), 0);
                menuItem.SetTitle(tmpText);
            }
            else
                menuItem.SetTitle(text);
        }
    }
}
