// Stand-in for the CollectionView renderer of Xamarin.Forms' Android platform: a recycler view whose rows show the
// items of the collection (or its empty view), and the scroll listener that reports scrolling to the collection.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Xamarin.Forms.Platform.Android.CollectionView;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The items of a collection that may be grouped.
    /// </summary>
    public interface IGroupableItemsViewSource
    {
    }

    /// <summary>
    /// The rows of a collection: one text row per item.
    /// </summary>
    public class ItemsViewAdapter<TItemsView, TItemsViewSource> : RecyclerView.Adapter where TItemsView : ItemsView
    {
        /// <summary>
        /// Creates the rows of the collection.
        /// </summary>
        protected internal ItemsViewAdapter(TItemsView itemsView)
        {
            ItemsView = itemsView;
        }

        /// <summary>
        /// Gets the collection.
        /// </summary>
        protected TItemsView ItemsView { get; }

        /// <summary>
        /// Gets what the rows show.
        /// </summary>
        protected virtual IList<object> Items => ItemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();

        /// <inheritdoc />
        public override int ItemCount => Items.Count;

        /// <inheritdoc />
        public override RecyclerView.ViewHolder OnCreateViewHolder(AViewGroup parent, int viewType) => new RowHolder(new TextView(parent.Context));

        /// <inheritdoc />
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) => ((TextView)holder.ItemView).Text = Items[position]?.ToString();

        private sealed class RowHolder : RecyclerView.ViewHolder
        {
            public RowHolder(AView itemView) : base(itemView)
            {
            }
        }
    }

    /// <summary>
    /// The row of a collection without items: its empty view.
    /// </summary>
    public class EmptyViewAdapter : ItemsViewAdapter<ItemsView, IGroupableItemsViewSource>
    {
        /// <summary>
        /// Creates the row of the empty collection.
        /// </summary>
        public EmptyViewAdapter(ItemsView itemsView) : base(itemsView)
        {
        }

        /// <inheritdoc />
        protected override IList<object> Items => new List<object> { ItemsView.EmptyView };
    }

    /// <summary>
    /// The renderer of a collection view: a recycler view.
    /// </summary>
    public class CollectionViewRenderer : RecyclerView, IVisualElementRenderer
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public CollectionViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Gets the collection view.
        /// </summary>
        protected GroupableItemsView ItemsView { get; private set; }

        /// <summary>
        /// Gets the rows of the items.
        /// </summary>
        protected ItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource> ItemsViewAdapter { get; private set; }

        VisualElement IVisualElementRenderer.Element => ItemsView;

        AView IVisualElementRenderer.View => this;

        /// <summary>
        /// Shows the collection view.
        /// </summary>
        public void SetElement(VisualElement element)
        {
            if (ItemsView != null) ItemsView.PropertyChanged -= OnElementPropertyChanged;

            ItemsView = (GroupableItemsView)element;
            ItemsView.PropertyChanged += OnElementPropertyChanged;
            ItemsViewAdapter = new ItemsViewAdapter<GroupableItemsView, IGroupableItemsViewSource>(ItemsView);
            UpdateAdapter();
            AddOnScrollListener(CreateScrollListener());
        }

        /// <summary>
        /// Shows the rows again when the items or the empty view change.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs changedProperty)
        {
            if (changedProperty.PropertyName == Xamarin.Forms.ItemsView.ItemsSourceProperty.PropertyName ||
                changedProperty.PropertyName == Xamarin.Forms.ItemsView.EmptyViewProperty.PropertyName)
            {
                UpdateAdapter();
            }
        }

        /// <summary>
        /// Creates the listener that reports scrolling to the collection view.
        /// </summary>
        protected virtual RecyclerViewScrollListener<GroupableItemsView, IGroupableItemsViewSource> CreateScrollListener() =>
            new RecyclerViewScrollListener<GroupableItemsView, IGroupableItemsViewSource>(ItemsView, ItemsViewAdapter);

        private void UpdateAdapter()
        {
            SetAdapter(ItemsViewAdapter.ItemCount == 0 && ItemsView.EmptyView != null ? new EmptyViewAdapter(ItemsView) : ItemsViewAdapter);
        }
    }
}

namespace Xamarin.Forms.Platform.Android.CollectionView
{
    /// <summary>
    /// Reports the scrolling of a collection's rows to the collection view.
    /// </summary>
    public class RecyclerViewScrollListener<TItemsView, TItemsViewSource> : RecyclerView.OnScrollListener where TItemsView : ItemsView
    {
        /// <summary>
        /// Creates the listener for the collection and its rows.
        /// </summary>
        public RecyclerViewScrollListener(TItemsView itemsView, ItemsViewAdapter<TItemsView, TItemsViewSource> itemsViewAdapter)
        {
            ItemsViewAdapter = itemsViewAdapter;
        }

        /// <summary>
        /// Gets the rows of the collection.
        /// </summary>
        protected ItemsViewAdapter<TItemsView, TItemsViewSource> ItemsViewAdapter { get; }

        /// <summary>
        /// Gets the positions of the first, middle and last visible rows, each -1 when no row is visible.
        /// </summary>
        protected virtual (int First, int Center, int Last) GetVisibleItemsIndex(RecyclerView recyclerView)
        {
            if (!(recyclerView.GetLayoutManager() is LinearLayoutManager layoutManager)) return (-1, -1, -1);

            var first = layoutManager.FindFirstVisibleItemPosition();
            var last = layoutManager.FindLastVisibleItemPosition();
            return (first, first == -1 ? -1 : (first + last) / 2, last);
        }
    }
}
