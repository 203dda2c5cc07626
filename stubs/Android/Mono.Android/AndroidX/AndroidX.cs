// Stand-in for the AndroidX libraries of the app (activity results, fragments, AppCompat, core helpers,
// RecyclerView, ViewPager): activities and dialog fragments with the behaviour the app relies on, lists and pagers
// that build their children from their adapters, and a device without a fingerprint reader.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Activity
{
    using AndroidX.Activity.Result;
    using AndroidX.Activity.Result.Contract;

    /// <summary>
    /// An activity with an activity result registry: results of launches go to the registered callbacks.
    /// </summary>
    public class ComponentActivity : Android.App.Activity
    {
        private readonly Dictionary<int, (ActivityResultContract Contract, IActivityResultCallback Callback)> _registry = new Dictionary<int, (ActivityResultContract, IActivityResultCallback)>();

        /// <summary>Registers a callback for the results of a contract's launches.</summary>
        public ActivityResultLauncher RegisterForActivityResult(ActivityResultContract contract, IActivityResultCallback callback)
        {
            var requestCode = 0x10000 + _registry.Count;
            _registry[requestCode] = (contract, callback);
            return new ActivityResultLauncher(this, contract, requestCode);
        }

        protected override void OnActivityResult(int requestCode, global::Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (_registry.TryGetValue(requestCode, out var registration))
            {
                registration.Callback.OnActivityResult(registration.Contract.ParseResult((int)resultCode, data));
            }
        }
    }
}

namespace AndroidX.Activity.Result
{
    using AndroidX.Activity.Result.Contract;

    /// <summary>
    /// Receives an activity result.
    /// </summary>
    public interface IActivityResultCallback : IJavaObject
    {
        /// <summary>The parsed result.</summary>
        void OnActivityResult(Java.Lang.Object result);
    }

    /// <summary>
    /// Launches a contract's activity; its result goes to the registered callback.
    /// </summary>
    public class ActivityResultLauncher : Java.Lang.Object
    {
        private readonly Android.App.Activity _activity;
        private readonly ActivityResultContract _contract;
        private readonly int _requestCode;

        internal ActivityResultLauncher(Android.App.Activity activity, ActivityResultContract contract, int requestCode)
        {
            _activity = activity;
            _contract = contract;
            _requestCode = requestCode;
        }

        /// <summary>Starts the activity for the input.</summary>
        public void Launch(Java.Lang.Object input) => _activity.StartActivityForResult(_contract.CreateIntent(_activity, input), _requestCode);
    }
}

namespace AndroidX.Activity.Result.Contract
{
    /// <summary>
    /// What an activity takes and gives back.
    /// </summary>
    public abstract class ActivityResultContract : Java.Lang.Object
    {
        /// <summary>The intent for an input.</summary>
        public abstract Intent CreateIntent(Context context, Java.Lang.Object input);

        /// <summary>The result from the activity's answer.</summary>
        public abstract Java.Lang.Object ParseResult(int resultCode, Intent intent);
    }

    /// <summary>
    /// The standard contracts.
    /// </summary>
    public static class ActivityResultContracts
    {
        /// <summary>
        /// Picks content of a MIME type (the input); gives its Uri, or null.
        /// </summary>
        public class GetContent : ActivityResultContract
        {
            public override Intent CreateIntent(Context context, Java.Lang.Object input) =>
                new Intent(Intent.ActionGetContent).AddCategory(Intent.CategoryOpenable).SetType(input?.ToString());

            public override Java.Lang.Object ParseResult(int resultCode, Intent intent) => resultCode == (int)global::Android.App.Result.Ok ? intent?.Data : null;
        }

        /// <summary>
        /// Picks content of a MIME type (the input), more than one allowed; gives the picked Uri, or null.
        /// </summary>
        public class GetMultipleContents : GetContent
        {
            public override Intent CreateIntent(Context context, Java.Lang.Object input) => base.CreateIntent(context, input).PutExtra(Intent.ExtraAllowMultiple, true);
        }
    }
}

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// A part of an activity's screen.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        /// <summary>The activity it is added to, or null.</summary>
        public FragmentActivity Activity { get; internal set; }

        /// <summary>The context: its activity.</summary>
        public Context Context => Activity;

        /// <summary>The resources; only while added.</summary>
        public Android.Content.Res.Resources Resources => (Context ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to a context.")).Resources;

        /// <summary>Makes the fragment's view.</summary>
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        /// <summary>Called when it becomes visible.</summary>
        public virtual void OnStart()
        {
        }
    }

    /// <summary>
    /// A fragment shown as a dialog: Show adds it and shows the dialog; dismissing the dialog removes it.
    /// </summary>
    public class DialogFragment : Fragment, IDialogInterface
    {
        private FragmentManager _manager;

        /// <summary>The dialog, while shown.</summary>
        public Dialog Dialog { get; private set; }

        /// <summary>The dialog's theme (0: the default).</summary>
        public virtual int Theme => 0;

        /// <summary>As Show: this stand-in shows at once.</summary>
        public void ShowNow(FragmentManager manager, string tag) => Show(manager, tag);

        /// <summary>Adds the fragment under the tag and shows its dialog.</summary>
        public void Show(FragmentManager manager, string tag)
        {
            _manager = manager;
            manager.Add(this, tag);
            Dialog = OnCreateDialog(null);
            var view = OnCreateView(LayoutInflater.From(Context), null, null);
            if (view != null)
            {
                Dialog.SetContentView(view);
            }

            Dialog.DismissEvent += (sender, e) => OnDismiss(Dialog);
            Dialog.Show();
            OnStart();
        }

        /// <summary>Closes the dialog.</summary>
        public void Dismiss() => Dialog?.Dismiss();

        /// <summary>Makes the dialog.</summary>
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Context, Theme);

        /// <summary>Called when the dialog closed: removes the fragment.</summary>
        public virtual void OnDismiss(IDialogInterface dialog) => _manager?.Remove(this);
    }

    /// <summary>
    /// The fragments of an activity, by tag.
    /// </summary>
    public sealed class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity _activity;
        private readonly List<(Fragment Fragment, string Tag)> _fragments = new List<(Fragment, string)>();

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        /// <summary>The fragment added under the tag, or null.</summary>
        public Fragment FindFragmentByTag(string tag) => _fragments.LastOrDefault(item => item.Tag == tag).Fragment;

        internal void Add(Fragment fragment, string tag)
        {
            fragment.Activity = _activity;
            _fragments.Add((fragment, tag));
        }

        internal void Remove(Fragment fragment) => _fragments.RemoveAll(item => item.Fragment == fragment);
    }

    /// <summary>
    /// An activity that hosts fragments.
    /// </summary>
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        private FragmentManager _fragmentManager;

        /// <summary>The fragment manager.</summary>
        public FragmentManager SupportFragmentManager => _fragmentManager ??= new FragmentManager(this);
    }
}

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// An activity with the AppCompat action bar and theme.
    /// </summary>
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
    }

    /// <summary>
    /// A dialog with the AppCompat theme.
    /// </summary>
    public class AppCompatDialog : Dialog
    {
        /// <summary>For a context and a theme.</summary>
        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    /// <summary>
    /// A dialog fragment with the AppCompat theme.
    /// </summary>
    public class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
    }
}

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// A toolbar: title, navigation button and a menu of actions.
    /// </summary>
    public class Toolbar : ViewGroup
    {
        private View.IOnClickListener _navigationListener;

        /// <summary>For a context.</summary>
        public Toolbar(Context context) : base(context)
        {
            Menu = new Android.Views.Menu(item =>
            {
                MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(item));
                return true;
            });
        }

        /// <summary>The title.</summary>
        public string Title { get; set; }

        /// <summary>The actions.</summary>
        public IMenu Menu { get; }

        /// <summary>Raised by a click on an action.</summary>
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>Sets the navigation button's listener.</summary>
        public void SetNavigationOnClickListener(View.IOnClickListener listener) => _navigationListener = listener;

        /// <summary>Clicks the navigation button; false when it has no listener.</summary>
        public bool PerformNavigationClick()
        {
            _navigationListener?.OnClick(this);
            return _navigationListener != null;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        /// <summary>
        /// A click on an action.
        /// </summary>
        public sealed class MenuItemClickEventArgs : EventArgs
        {
            internal MenuItemClickEventArgs(IMenuItem item)
            {
                Item = item;
            }

            /// <summary>The action.</summary>
            public IMenuItem Item { get; }
        }
    }
}

namespace AndroidX.AppCompat.Graphics.Drawable
{
    /// <summary>
    /// A drawable around another one, tinted on its own.
    /// </summary>
    public class DrawableWrapper : global::Android.Graphics.Drawables.Drawable
    {
        /// <summary>For the drawable to wrap.</summary>
        public DrawableWrapper(global::Android.Graphics.Drawables.Drawable drawable)
        {
            WrappedDrawable = drawable;
        }

        /// <summary>The wrapped drawable.</summary>
        public global::Android.Graphics.Drawables.Drawable WrappedDrawable { get; }

        public override int IntrinsicWidth => WrappedDrawable.IntrinsicWidth;

        public override int IntrinsicHeight => WrappedDrawable.IntrinsicHeight;
    }
}

namespace AndroidX.Core.Content
{
    using Android.Graphics.Drawables;

    /// <summary>
    /// Context helpers.
    /// </summary>
    public static class ContextCompat
    {
        /// <summary>
        /// A drawable resource: a blank placeholder for an id of the application's Resource class; null for 0 (a
        /// name the resources do not have: the app's icon drawables are not part of the project).
        /// </summary>
        public static Drawable GetDrawable(Context context, int id) => id == 0 ? null : new ResourceDrawable(id);
    }
}

namespace AndroidX.Core.Hardware.Fingerprint
{
    /// <summary>
    /// The fingerprint reader: this device has none.
    /// </summary>
    public sealed class FingerprintManagerCompat : Java.Lang.Object
    {
        private FingerprintManagerCompat()
        {
        }

        /// <summary>The manager for a context.</summary>
        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();

        /// <summary>Whether there is a reader.</summary>
        public bool IsHardwareDetected => false;

        /// <summary>Whether fingerprints are enrolled.</summary>
        public bool HasEnrolledFingerprints => false;
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// A list whose children are one view holder's view per adapter item (rebuilt when the adapter changes).
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;

        private readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        private Adapter _adapter;
        private LayoutManager _layoutManager;

        /// <summary>For a context.</summary>
        public RecyclerView(Context context) : base(context)
        {
        }

        /// <summary>The adapter, or null.</summary>
        public virtual Adapter GetAdapter() => _adapter;

        /// <summary>Sets the adapter and builds the item views.</summary>
        public virtual void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
            {
                _adapter.Changed -= OnAdapterChanged;
            }

            _adapter = adapter;
            if (_adapter != null)
            {
                _adapter.Changed += OnAdapterChanged;
            }

            Rebuild();
        }

        /// <summary>The layout manager, or null.</summary>
        public LayoutManager GetLayoutManager() => _layoutManager;

        /// <summary>Sets the layout manager.</summary>
        public void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager = layout;
            if (layout != null)
            {
                layout.RecyclerView = this;
            }
        }

        /// <summary>Adds a scroll listener.</summary>
        public void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);

        /// <summary>Called when the scroll state changed.</summary>
        public virtual void OnScrollStateChanged(int state)
        {
        }

        /// <summary>The horizontal scroll offset in pixels: the list does not scroll.</summary>
        public int ComputeHorizontalScrollOffset() => 0;

        /// <summary>The vertical scroll offset in pixels: the list does not scroll.</summary>
        public int ComputeVerticalScrollOffset() => 0;

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var offset = 0;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                child.Measure(MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                child.Layout(0, offset, r - l, offset + child.MeasuredHeight);
                offset += child.MeasuredHeight;
            }
        }

        private void OnAdapterChanged(object sender, EventArgs e) => Rebuild();

        private void Rebuild()
        {
            RemoveAllViews();
            for (var position = 0; position < (_adapter?.ItemCount ?? 0); position++)
            {
                var holder = _adapter.OnCreateViewHolder(this, _adapter.GetItemViewType(position));
                _adapter.OnBindViewHolder(holder, position);
                AddView(holder.ItemView);
            }

            _scrollListeners.ToList().ForEach(listener => listener.OnScrolled(this, 0, 0));
        }

        /// <summary>
        /// Makes and binds the item views.
        /// </summary>
        public abstract class Adapter : Java.Lang.Object
        {
            internal event EventHandler Changed;

            /// <summary>The number of items.</summary>
            public abstract int ItemCount { get; }

            /// <summary>The view type of an item.</summary>
            public virtual int GetItemViewType(int position) => 0;

            /// <summary>Makes a holder for a view type.</summary>
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            /// <summary>Shows an item in a holder.</summary>
            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            /// <summary>Tells the lists to rebuild their item views.</summary>
            public void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Holds an item's view.
        /// </summary>
        public abstract class ViewHolder : Java.Lang.Object
        {
            /// <summary>For the item's view.</summary>
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView));
            }

            /// <summary>The item's view.</summary>
            public View ItemView { get; }
        }

        /// <summary>
        /// Places the item views.
        /// </summary>
        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            /// <summary>The number of item views.</summary>
            public int ChildCount => RecyclerView?.ChildCount ?? 0;

            /// <summary>The item view at the index.</summary>
            public View GetChildAt(int index) => RecyclerView?.GetChildAt(index);

            /// <summary>The left edge of an item view.</summary>
            public int GetDecoratedLeft(View child) => child.Left;

            /// <summary>The top edge of an item view.</summary>
            public int GetDecoratedTop(View child) => child.Top;
        }

        /// <summary>
        /// Listens to scrolling.
        /// </summary>
        public abstract class OnScrollListener : Java.Lang.Object
        {
            /// <summary>The list scrolled (or its items changed).</summary>
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }

            /// <summary>The scroll state changed.</summary>
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }
    }

    /// <summary>
    /// Places item views in a column.
    /// </summary>
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        /// <summary>For a context.</summary>
        public LinearLayoutManager(Context context)
        {
        }

        /// <summary>The position of the first item shown, or -1: every item view is laid out.</summary>
        public int FindFirstVisibleItemPosition() => ChildCount > 0 ? 0 : -1;

        /// <summary>The position of the last item shown, or -1.</summary>
        public int FindLastVisibleItemPosition() => ChildCount - 1;
    }
}

namespace AndroidX.ViewPager.Widget
{
    /// <summary>
    /// Pages of a pager.
    /// </summary>
    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal event EventHandler Changed;

        /// <summary>The number of pages.</summary>
        public abstract int Count { get; }

        /// <summary>Whether the view shows the page object.</summary>
        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        /// <summary>Makes the page at the position in the container; returns the page object.</summary>
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new Java.Lang.RuntimeException("Required method instantiateItem was not overridden");

        /// <summary>Removes the page at the position from the container.</summary>
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new Java.Lang.RuntimeException("Required method destroyItem was not overridden");

        /// <summary>Tells the pagers to rebuild their page.</summary>
        public void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Shows one page of its adapter at a time: its child is the current page.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private PagerAdapter _adapter;
        private (int Position, Java.Lang.Object Page)? _current;

        /// <summary>For a context.</summary>
        public ViewPager(Context context) : base(context)
        {
        }

        /// <summary>Raised when the adapter changes.</summary>
        public event EventHandler<AdapterChangeEventArgs> AdapterChange;

        /// <summary>Raised when another page is selected.</summary>
        public event EventHandler<PageSelectedEventArgs> PageSelected;

        /// <summary>The pages.</summary>
        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                var old = _adapter;
                DestroyCurrent();
                if (old != null)
                {
                    old.Changed -= OnAdapterChanged;
                }

                _adapter = value;
                if (_adapter != null)
                {
                    _adapter.Changed += OnAdapterChanged;
                }

                CurrentItem = 0;
                AdapterChange?.Invoke(this, new AdapterChangeEventArgs(old, value));
                ShowCurrent();
            }
        }

        /// <summary>The current page's position.</summary>
        public int CurrentItem { get; private set; }

        /// <summary>Shows the page at the position.</summary>
        public void SetCurrentItem(int item, bool animate)
        {
            if (_adapter == null || _adapter.Count == 0)
            {
                return;
            }

            item = Math.Max(0, Math.Min(_adapter.Count - 1, item));
            if (item == CurrentItem && _current != null)
            {
                return;
            }

            DestroyCurrent();
            CurrentItem = item;
            ShowCurrent();
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            for (var i = 0; i < ChildCount; i++)
            {
                GetChildAt(i).Layout(0, 0, r - l, b - t);
            }
        }

        private void OnAdapterChanged(object sender, EventArgs e)
        {
            DestroyCurrent();
            CurrentItem = Math.Max(0, Math.Min(_adapter.Count - 1, CurrentItem));
            ShowCurrent();
        }

        private void ShowCurrent()
        {
            if (_adapter != null && _adapter.Count > 0)
            {
                _current = (CurrentItem, _adapter.InstantiateItem(this, CurrentItem));
            }
        }

        private void DestroyCurrent()
        {
            if (_current is { } current)
            {
                _adapter.DestroyItem(this, current.Position, current.Page);
                _current = null;
            }
        }

        /// <summary>
        /// The adapter changed.
        /// </summary>
        public sealed class AdapterChangeEventArgs : EventArgs
        {
            internal AdapterChangeEventArgs(PagerAdapter oldAdapter, PagerAdapter newAdapter)
            {
                OldAdapter = oldAdapter;
                NewAdapter = newAdapter;
            }

            /// <summary>The adapter before.</summary>
            public PagerAdapter OldAdapter { get; }

            /// <summary>The adapter now.</summary>
            public PagerAdapter NewAdapter { get; }
        }

        /// <summary>
        /// Another page was selected.
        /// </summary>
        public sealed class PageSelectedEventArgs : EventArgs
        {
            internal PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            /// <summary>The page's position.</summary>
            public int Position { get; }
        }
    }
}
