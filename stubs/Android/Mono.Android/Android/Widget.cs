// Stand-in for Android.Widget of Mono.Android: plain widgets in the view tree (text views and fields that keep
// their text, buttons, images, layouts, adapter-backed lists, popup menus, search views). Lists build one child
// view per adapter item so a launcher can read and tap them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    /// <summary>
    /// The direction a LinearLayout stacks in.
    /// </summary>
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    /// <summary>
    /// How many list items can be checked.
    /// </summary>
    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
    }

    /// <summary>
    /// Shows text; editable in subclasses. Setting the text runs the input filters, then raises TextChanged.
    /// </summary>
    public class TextView : View
    {
        private string _text = string.Empty;
        private IInputFilter[] _filters = new IInputFilter[0];
        private readonly Drawable[] _compoundDrawables = new Drawable[4];

        /// <summary>For a context.</summary>
        public TextView(Context context) : base(context)
        {
        }

        /// <summary>For a context and layout attributes.</summary>
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The text.</summary>
        public string Text
        {
            get => _text;
            set
            {
                var text = value ?? string.Empty;
                foreach (var filter in _filters)
                {
                    text = filter.Filter(text, 0, text.Length, string.Empty, 0, 0) ?? text;
                }

                if (text == _text)
                {
                    return;
                }

                _text = text;
                TextChanged?.Invoke(this, new TextChangedEventArgs(text));
            }
        }

        /// <summary>Raised when the text changed.</summary>
        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>Raised by an editor action (the keyboard's action key).</summary>
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>The color of the text.</summary>
        public Color CurrentTextColor { get; private set; } = Color.Black;

        /// <summary>Where the text sits.</summary>
        public GravityFlags Gravity { get; set; }

        /// <summary>Where long text is cut.</summary>
        public TextUtils.TruncateAt Ellipsize { get; set; }

        /// <summary>The font.</summary>
        public Typeface Typeface { get; set; }

        /// <summary>The kind of text typed.</summary>
        public InputTypes InputType { get; set; }

        /// <summary>The key listener.</summary>
        public IKeyListener KeyListener { get; set; }

        /// <summary>The keyboard's action and options.</summary>
        public ImeAction ImeOptions { get; set; }

        /// <summary>Whether focus shows the soft keyboard.</summary>
        public bool ShowSoftInputOnFocus { get; set; } = true;

        /// <summary>Sets the text's color.</summary>
        public void SetTextColor(Color color) => CurrentTextColor = color;

        /// <summary>Sets the text size in a unit.</summary>
        public void SetTextSize(ComplexUnitType unit, float size)
        {
        }

        /// <summary>Keeps the text to one line.</summary>
        public void SetSingleLine(bool singleLine)
        {
        }

        /// <summary>Sets the most lines shown.</summary>
        public void SetMaxLines(int maxLines)
        {
        }

        /// <summary>Sets the width in pixels.</summary>
        public void SetWidth(int pixels) => LayoutParameters = new ViewGroup.LayoutParams(pixels, LayoutParameters?.Height ?? ViewGroup.LayoutParams.WrapContent);

        /// <summary>Sets the height in pixels.</summary>
        public void SetHeight(int pixels) => LayoutParameters = new ViewGroup.LayoutParams(LayoutParameters?.Width ?? ViewGroup.LayoutParams.WrapContent, pixels);

        /// <summary>Sets whether the text can be selected.</summary>
        public void SetTextIsSelectable(bool selectable)
        {
        }

        /// <summary>Sets the kind of text typed without changing the key listener.</summary>
        public void SetRawInputType(InputTypes type) => InputType = type;

        /// <summary>Sets the input filters, run on each text change.</summary>
        public void SetFilters(IInputFilter[] filters) => _filters = filters ?? throw new ArgumentNullException(nameof(filters));

        /// <summary>Sets the drawables at the left, top, right and bottom.</summary>
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            _compoundDrawables[0] = left;
            _compoundDrawables[1] = top;
            _compoundDrawables[2] = right;
            _compoundDrawables[3] = bottom;
        }

        /// <summary>Sets the drawables at the start, top, end and bottom by resource id (0 for none).</summary>
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom)
        {
            Drawable Get(int id) => id == 0 ? null : AndroidX.Core.Content.ContextCompat.GetDrawable(Context, id);
            SetCompoundDrawablesWithIntrinsicBounds(Get(start), Get(top), Get(end), Get(bottom));
        }

        /// <summary>The drawables at the left, top, right and bottom.</summary>
        public Drawable[] GetCompoundDrawables() => (Drawable[])_compoundDrawables.Clone();

        /// <summary>Runs an editor action, as the keyboard's action key does.</summary>
        public void OnEditorAction(ImeAction actionCode) => EditorAction?.Invoke(this, new EditorActionEventArgs(actionCode));

        public override string ToString() => GetType().Name + " \"" + _text + "\"";

        /// <summary>
        /// An editor action.
        /// </summary>
        public sealed class EditorActionEventArgs : EventArgs
        {
            internal EditorActionEventArgs(ImeAction actionId)
            {
                ActionId = actionId;
            }

            /// <summary>The action.</summary>
            public ImeAction ActionId { get; }

            /// <summary>Whether a listener used it.</summary>
            public bool Handled { get; set; }
        }
    }

    /// <summary>
    /// An editable text field.
    /// </summary>
    public class EditText : TextView
    {
        /// <summary>For a context.</summary>
        public EditText(Context context) : base(context)
        {
            Clickable = true;
        }

        /// <summary>Selects all text.</summary>
        public void SelectAll()
        {
        }
    }

    /// <summary>
    /// A text field that suggests completions.
    /// </summary>
    public class AutoCompleteTextView : EditText
    {
        /// <summary>For a context.</summary>
        public AutoCompleteTextView(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// A button.
    /// </summary>
    public class Button : TextView
    {
        /// <summary>For a context.</summary>
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    /// <summary>
    /// A two-state switch.
    /// </summary>
    public class Switch : Button
    {
        /// <summary>For a context.</summary>
        public Switch(Context context) : base(context)
        {
            Click += (sender, e) => Checked = !Checked;
        }

        /// <summary>Whether it is on.</summary>
        public bool Checked { get; set; }

        /// <summary>The thumb's drawable.</summary>
        public Drawable ThumbDrawable { get; set; } = new ColorDrawable(Color.White);
    }

    /// <summary>
    /// Shows a drawable.
    /// </summary>
    public class ImageView : View
    {
        /// <summary>For a context.</summary>
        public ImageView(Context context) : base(context)
        {
        }

        /// <summary>For a context and layout attributes.</summary>
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>For a context, layout attributes and a default style.</summary>
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>The drawable shown, or null.</summary>
        public Drawable Drawable { get; private set; }

        /// <summary>Sets whether the bounds follow the drawable's aspect ratio.</summary>
        public void SetAdjustViewBounds(bool adjustViewBounds)
        {
        }

        /// <summary>Shows a bitmap.</summary>
        public void SetImageBitmap(Bitmap bm) => Drawable = new BitmapDrawable(Resources, bm);

        /// <summary>Draws the drawable.</summary>
        protected override void OnDraw(Canvas canvas) => Drawable?.Draw(canvas);
    }

    /// <summary>
    /// Stacks its children on each other, each over the whole frame.
    /// </summary>
    public class FrameLayout : ViewGroup
    {
        /// <summary>For a context.</summary>
        public FrameLayout(Context context) : base(context)
        {
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                child.Measure(MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly));
                child.Layout(0, 0, r - l, b - t);
            }
        }

        /// <summary>
        /// A child's size, margins and gravity.
        /// </summary>
        public new class LayoutParams : MarginLayoutParams
        {
            /// <summary>For a width and height.</summary>
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>Where the child sits.</summary>
            public GravityFlags Gravity { get; set; }
        }
    }

    /// <summary>
    /// Stacks its children in a row or a column, each with its measured size.
    /// </summary>
    public class LinearLayout : ViewGroup
    {
        /// <summary>For a context.</summary>
        public LinearLayout(Context context) : base(context)
        {
        }

        /// <summary>The direction.</summary>
        public Orientation Orientation { get; set; }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var offset = 0;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (Orientation == Orientation.Vertical)
                {
                    child.Measure(MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    child.Layout(0, offset, r - l, offset + child.MeasuredHeight);
                    offset += child.MeasuredHeight;
                }
                else
                {
                    child.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly));
                    child.Layout(offset, 0, offset + child.MeasuredWidth, b - t);
                    offset += child.MeasuredWidth;
                }
            }
        }

        /// <summary>
        /// A child's size and margins.
        /// </summary>
        public new class LayoutParams : MarginLayoutParams
        {
            /// <summary>For a width and height.</summary>
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    /// <summary>
    /// The items of a list.
    /// </summary>
    public interface IListAdapter : IJavaObject
    {
        /// <summary>The number of items.</summary>
        int Count { get; }

        /// <summary>An item.</summary>
        Java.Lang.Object GetItem(int position);

        /// <summary>An item's id.</summary>
        long GetItemId(int position);

        /// <summary>The view of an item.</summary>
        View GetView(int position, View convertView, ViewGroup parent);
    }

    /// <summary>
    /// An adapter that tells its lists when its data changed.
    /// </summary>
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event EventHandler Changed;

        /// <inheritdoc />
        public abstract int Count { get; }

        /// <inheritdoc />
        public abstract Java.Lang.Object GetItem(int position);

        /// <inheritdoc />
        public abstract long GetItemId(int position);

        /// <inheritdoc />
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        /// <summary>Tells the lists to rebuild their item views.</summary>
        public void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// An adapter over .NET items.
    /// </summary>
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        /// <summary>The item at the position.</summary>
        public abstract T this[int position] { get; }

        /// <inheritdoc />
        public override Java.Lang.Object GetItem(int position) => Boxed.Wrap(this[position]);
    }

    /// <summary>
    /// A view whose children come from an adapter.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        /// <summary>For a context.</summary>
        protected AdapterView(Context context) : base(context)
        {
        }

        /// <summary>Raised by a click on an item.</summary>
        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>Listens to long clicks on items.</summary>
        public IOnItemLongClickListener OnItemLongClickListener { get; set; }

        /// <summary>Clicks an item; true when a listener got it.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null)
            {
                return false;
            }

            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        /// <summary>Long-clicks an item; true when the listener used it.</summary>
        public bool PerformItemLongClick(View view, int position, long id) => OnItemLongClickListener?.OnItemLongClick(this, view, position, id) == true;

        /// <summary>
        /// Listens to long clicks on items.
        /// </summary>
        public interface IOnItemLongClickListener : IJavaObject
        {
            /// <summary>True when the long click was used up.</summary>
            bool OnItemLongClick(AdapterView parent, View view, int position, long id);
        }

        /// <summary>
        /// A click on an item.
        /// </summary>
        public sealed class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            /// <summary>The list.</summary>
            public AdapterView Parent { get; }

            /// <summary>The item's view.</summary>
            public View View { get; }

            /// <summary>The item's position.</summary>
            public int Position { get; }

            /// <summary>The item's id.</summary>
            public long Id { get; }
        }
    }

    /// <summary>
    /// A scrolling list.
    /// </summary>
    public abstract class AbsListView : AdapterView
    {
        /// <summary>For a context.</summary>
        protected AbsListView(Context context) : base(context)
        {
        }

        /// <summary>The drawable behind the selected item.</summary>
        public Drawable Selector { get; set; }

        /// <summary>How many items can be checked.</summary>
        public ChoiceMode ChoiceMode { get; set; }

        /// <summary>
        /// A list item's size.
        /// </summary>
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            /// <summary>For a width and height.</summary>
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    /// <summary>
    /// A vertical list: its children are one view per adapter item (rebuilt when the adapter changes), then the
    /// footer views.
    /// </summary>
    public class ListView : AbsListView
    {
        private readonly List<View> _footers = new List<View>();
        private IListAdapter _adapter;

        /// <summary>For a context.</summary>
        public ListView(Context context) : base(context)
        {
        }

        /// <summary>The items.</summary>
        public IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter is BaseAdapter oldAdapter)
                {
                    oldAdapter.Changed -= OnAdapterChanged;
                }

                _adapter = value;
                if (_adapter is BaseAdapter newAdapter)
                {
                    newAdapter.Changed += OnAdapterChanged;
                }

                Rebuild();
            }
        }

        /// <summary>The line between items.</summary>
        public Drawable Divider { get; set; } = new ColorDrawable(Color.Gray);

        /// <summary>The line's height in pixels.</summary>
        public int DividerHeight { get; set; } = 1;

        /// <summary>Adds a view after the items.</summary>
        public void AddFooterView(View v)
        {
            _footers.Add(v);
            AddView(v);
        }

        /// <summary>Sets whether a line is drawn above the footers.</summary>
        public void SetFooterDividersEnabled(bool footerDividersEnabled)
        {
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var offset = 0;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                child.Measure(MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                child.Layout(0, offset, r - l, offset + child.MeasuredHeight);
                offset += child.MeasuredHeight + DividerHeight;
            }
        }

        private void OnAdapterChanged(object sender, EventArgs e) => Rebuild();

        private void Rebuild()
        {
            RemoveAllViews();
            for (var position = 0; position < (_adapter?.Count ?? 0); position++)
            {
                var view = _adapter.GetView(position, null, this);
                var index = position;
                view.Clickable = true;
                view.Click += (sender, e) => PerformItemClick(view, index, _adapter.GetItemId(index));
                AddView(view);
            }

            _footers.ForEach(AddView);
        }
    }

    /// <summary>
    /// A menu shown over an anchor view. While shown it is listed in <see cref="ShowingMenus"/>; a click on an item
    /// (IMenu.PerformIdentifierAction) raises MenuItemClick and dismisses it.
    /// </summary>
    public class PopupMenu : Java.Lang.Object
    {
        private static readonly List<PopupMenu> Showing = new List<PopupMenu>();

        /// <summary>The popup behind the menu (what TouchEffect reaches by reflection to force the icons).</summary>
        private readonly MenuPopupHelper mPopup = new MenuPopupHelper();

        /// <summary>For a context and the view it shows over.</summary>
        public PopupMenu(Context context, View anchor)
        {
            Menu = new Views.Menu(OnItemClick);
        }

        /// <summary>The menus on screen, the topmost last.</summary>
        public static IReadOnlyList<PopupMenu> ShowingMenus
        {
            get
            {
                lock (Showing)
                {
                    return Showing.ToList();
                }
            }
        }

        /// <summary>The items.</summary>
        public IMenu Menu { get; }

        /// <summary>Raised by a click on an item.</summary>
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>Raised when it closes.</summary>
        public event EventHandler<DismissEventArgs> DismissEvent;

        /// <summary>Shows the menu.</summary>
        public void Show()
        {
            lock (Showing)
            {
                if (!Showing.Contains(this))
                {
                    Showing.Add(this);
                }
            }
        }

        /// <summary>Closes the menu.</summary>
        public void Dismiss()
        {
            bool removed;
            lock (Showing)
            {
                removed = Showing.Remove(this);
            }

            if (removed)
            {
                DismissEvent?.Invoke(this, new DismissEventArgs(this));
            }
        }

        private bool OnItemClick(IMenuItem item)
        {
            var args = new MenuItemClickEventArgs(item);
            MenuItemClick?.Invoke(this, args);
            Dismiss();
            return args.Handled;
        }

        /// <summary>
        /// A click on an item.
        /// </summary>
        public sealed class MenuItemClickEventArgs : EventArgs
        {
            internal MenuItemClickEventArgs(IMenuItem item)
            {
                Item = item;
            }

            /// <summary>The item.</summary>
            public IMenuItem Item { get; }

            /// <summary>Whether a listener used it.</summary>
            public bool Handled { get; set; } = true;
        }

        /// <summary>
        /// The menu closed.
        /// </summary>
        public sealed class DismissEventArgs : EventArgs
        {
            internal DismissEventArgs(PopupMenu menu)
            {
                Menu = menu;
            }

            /// <summary>The menu.</summary>
            public PopupMenu Menu { get; }
        }

        /// <summary>
        /// The popup window of a menu.
        /// </summary>
        private sealed class MenuPopupHelper : Java.Lang.Object
        {
            internal bool ForceShowIcon { get; private set; }

            // Named as Android's, for callers that reach it by reflection.
            private void setForceShowIcon(bool forceShowIcon) => ForceShowIcon = forceShowIcon;
        }
    }

    /// <summary>
    /// A search field: a plate (android:id/search_plate) holding the query field (android:id/search_src_text).
    /// The keyboard's action key submits the query to the listener; each text change is reported too.
    /// </summary>
    public class SearchView : LinearLayout
    {
        private readonly AutoCompleteTextView _queryField;
        private IOnQueryTextListener _listener;

        /// <summary>For a context.</summary>
        public SearchView(Context context) : base(context)
        {
            var resources = context.Resources;
            var plate = new LinearLayout(context) { Id = resources.GetIdentifier("android:id/search_plate", null, null) };
            _queryField = new AutoCompleteTextView(context) { Id = resources.GetIdentifier("android:id/search_src_text", null, null) };
            _queryField.TextChanged += (sender, e) => _listener?.OnQueryTextChange(Query);
            _queryField.EditorAction += (sender, e) => e.Handled = _listener?.OnQueryTextSubmit(Query) == true;
            plate.AddView(_queryField);
            AddView(plate);
        }

        /// <summary>The query typed.</summary>
        public string Query => _queryField.Text;

        /// <summary>Sets the kind of text typed.</summary>
        public void SetInputType(InputTypes inputType) => _queryField.InputType = inputType;

        /// <summary>Sets the query listener.</summary>
        public void SetOnQueryTextListener(IOnQueryTextListener listener) => _listener = listener;

        /// <summary>
        /// Listens to the query.
        /// </summary>
        public interface IOnQueryTextListener : IJavaObject
        {
            /// <summary>The query changed; true when used.</summary>
            bool OnQueryTextChange(string newText);

            /// <summary>The query was submitted; true when used.</summary>
            bool OnQueryTextSubmit(string query);
        }
    }
}
