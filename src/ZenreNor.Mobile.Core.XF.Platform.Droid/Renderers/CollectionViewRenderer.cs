/*
 * Extends the Forms CollectionView renderer on Android in three ways. FFImageLoading work pauses
 * while the user drags the list and resumes when the list is idle. When ItemsSource changes while
 * the empty view is showing, the same EmptyViewAdapter is set again. A custom scroll listener,
 * built in CreateScrollListener from the element and its adapter, raises the element's Scrolled
 * and RemainingItemsThresholdReached events.
 */
using Android.Content;
using FFImageLoading;
using System;
using System.ComponentModel;
using AndroidX.RecyclerView.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.CollectionView;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    internal class CollectionViewRenderer : Xamarin.Forms.Platform.Android.CollectionViewRenderer
    {
        public CollectionViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Dragging pauses image loading and Idle resumes it. Settling, the fling after release,
        /// changes nothing, so work stays paused until the list stops.
        /// </summary>
        public override void OnScrollStateChanged(int newState)
        {
            base.OnScrollStateChanged(newState);

            switch (newState)
            {
                case RecyclerView.ScrollStateDragging:
                    ImageService.Instance.SetPauseWork(true);
                    break;
                case RecyclerView.ScrollStateIdle:
                    ImageService.Instance.SetPauseWork(false);
                    break;
            }
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs changedProperty)
        {
            base.OnElementPropertyChanged(sender, changedProperty);

            if (changedProperty.PropertyName == Xamarin.Forms.ItemsView.ItemsSourceProperty.PropertyName)
            {
                // Setting the same adapter again makes the RecyclerView drop and rebind its views,
                // so the empty view is laid out again for the new source.
                if (GetAdapter() is EmptyViewAdapter emptyViewAdapter)
                {
                    SetAdapter(emptyViewAdapter);
                }
            }
        }

        protected override RecyclerViewScrollListener<GroupableItemsView, IGroupableItemsViewSource> CreateScrollListener()
        {
            return new PrivateRecyclerViewScrollListener(ItemsView, ItemsViewAdapter);
        }
        /// <summary>
        /// Overrides the base OnScrolled without calling it, so this method builds the scroll args
        /// and runs the threshold check itself.
        /// </summary>
        private class PrivateRecyclerViewScrollListener : RecyclerViewScrollListener<GroupableItemsView, IGroupableItemsViewSource>
        {
            GroupableItemsView _itemsView;

            public PrivateRecyclerViewScrollListener(GroupableItemsView itemsView, ItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource> itemsViewAdapter) : base(itemsView, itemsViewAdapter)
            {
                _itemsView = itemsView;
            }

            public override void OnScrolled(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, int dx, int dy)
            {
                // The indices come from the base listener's helper; a lastIndex of -1 stops the
                // threshold check below.
                var (firstIndex, centerIndex, lastIndex) = GetVisibleItemsIndex(recyclerView);
                var context = recyclerView.Context;
        
                // Scroll args are sent only when at least one child is laid out, because they read
                // the first child's edges.
                if (recyclerView.GetLayoutManager() is LayoutManager layoutManager && layoutManager.ChildCount > 0)
                {
                    var firstView = layoutManager.GetChildAt(0);
                    // All distances are converted from pixels to device-independent units. The
                    // first item's offset is the absolute value of its left or top edge, which
                    // goes negative as the item scrolls off.
                    var scrolledArgs = new AndroidItemsViewScrolledEventArgs
                    {
                        HorizontalDelta = context.FromPixels(dx),
                        VerticalDelta = context.FromPixels(dy),
                        HorizontalOffset = context.FromPixels(recyclerView.ComputeHorizontalScrollOffset()),
                        VerticalOffset = context.FromPixels(recyclerView.ComputeVerticalScrollOffset()),
                        FirstVisibleItemHorizontalOffset = context.FromPixels(System.Math.Abs(layoutManager.GetDecoratedLeft(firstView))),
                        FirstVisibleItemVerticalOffset = context.FromPixels(System.Math.Abs(layoutManager.GetDecoratedTop(firstView))),
                        FirstVisibleItemIndex = firstIndex,
                        CenterItemIndex = centerIndex,
                        LastVisibleItemIndex = lastIndex
                    };

                    _itemsView.SendScrolled(scrolledArgs);
                }

                if (lastIndex == -1)
                {
                    return;
                }

               
                // -1 disables the event, 0 fires it only when the last item is visible, and a
                // positive N fires it when N or fewer items remain after the last visible one.
                // Example with 20 items and N = 3: lastIndex 16 leaves 20-1-16 = 3, which is not
                // more than 3, so it fires; lastIndex 15 leaves 4, so it does not. It fires again
                // on every scroll while the condition holds.
                switch (_itemsView.RemainingItemsThreshold)
                {
                    case -1:
                        break;
                    case 0:
                        if (lastIndex == ItemsViewAdapter.ItemCount - 1)
                        {
                            _itemsView.SendRemainingItemsThresholdReached();
                        }
                        break;
                    default:
                        if (!((ItemsViewAdapter.ItemCount - 1 - lastIndex) > _itemsView.RemainingItemsThreshold))
                        {
                            _itemsView.SendRemainingItemsThresholdReached();
                        }
                        break;
                }


            }
        }

    }
}
