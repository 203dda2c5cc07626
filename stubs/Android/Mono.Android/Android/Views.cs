// Stand-in for Android.Views of Mono.Android: a plain view tree (ids, focus, clicks and touches, measure/layout
// passes, listeners) with windows and menus, and the layout inflater, which reads the layout files copied beside
// the app (Resources/layout/NAME.xml). Nothing is drawn: a launcher reads the tree and acts on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace Android.Views
{
    /// <summary>
    /// Whether a view shows.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    /// <summary>
    /// Where content sits in its space.
    /// </summary>
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
    }

    /// <summary>
    /// The mode of a measure spec.
    /// </summary>
    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    /// <summary>
    /// Touch actions.
    /// </summary>
    [Flags]
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 255,
    }

    /// <summary>
    /// How text aligns in a view.
    /// </summary>
    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6,
    }

    /// <summary>
    /// The screen's rotation.
    /// </summary>
    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }

    /// <summary>
    /// Window flags.
    /// </summary>
    [Flags]
    public enum WindowManagerFlags
    {
        Secure = 8192,
        TranslucentStatus = 67108864,
        DrawsSystemBarBackgrounds = -2147483648,
    }

    /// <summary>
    /// How the window meets the soft keyboard.
    /// </summary>
    [Flags]
    public enum SoftInput
    {
        StateAlwaysVisible = 5,
        AdjustResize = 16,
    }

    /// <summary>
    /// Whether a menu item shows in the action bar.
    /// </summary>
    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2,
    }

    /// <summary>
    /// The parent of a view.
    /// </summary>
    public interface IViewParent : IJavaObject
    {
    }

    /// <summary>
    /// A rectangle of the screen in a view tree: id, state, listeners, measured size and position.
    /// </summary>
    public class View : Java.Lang.Object
    {
        private static View _focused;
        private readonly List<EventHandler> _clickHandlers = new List<EventHandler>();
        private IOnClickListener _clickListener;
        private IOnTouchListener _touchListener;
        private ViewTreeObserver _observer;
        private bool _enabled = true;

        /// <summary>For a context.</summary>
        public View(Context context)
        {
            Context = context;
        }

        /// <summary>For a context and layout attributes.</summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        /// <summary>For a context, layout attributes and a default style.</summary>
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        /// <summary>The context.</summary>
        public Context Context { get; }

        /// <summary>The resources.</summary>
        public Resources Resources => Context.Resources;

        /// <summary>The id (0 for none).</summary>
        public int Id { get; set; }

        /// <summary>The parent, or null.</summary>
        public IViewParent Parent { get; internal set; }

        /// <summary>Whether it takes input.</summary>
        public virtual bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        /// <summary>Whether a touch clicks it.</summary>
        public bool Clickable { get; set; }

        /// <summary>Whether a long touch long-clicks it.</summary>
        public bool LongClickable { get; set; }

        /// <summary>Whether it shows.</summary>
        public ViewStates Visibility { get; set; }

        /// <summary>How the parent lays it out.</summary>
        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        /// <summary>The background.</summary>
        public Drawable Background { get; set; }

        /// <summary>The foreground.</summary>
        public Drawable Foreground { get; set; }

        /// <summary>How text aligns.</summary>
        public TextAlignment TextAlignment { get; set; }

        /// <summary>The left edge in the parent, in pixels.</summary>
        public int Left { get; private set; }

        /// <summary>The top edge in the parent.</summary>
        public int Top { get; private set; }

        /// <summary>The right edge in the parent.</summary>
        public int Right { get; private set; }

        /// <summary>The bottom edge in the parent.</summary>
        public int Bottom { get; private set; }

        /// <summary>The width.</summary>
        public int Width => Right - Left;

        /// <summary>The height.</summary>
        public int Height => Bottom - Top;

        /// <summary>The width from the last measure pass.</summary>
        public int MeasuredWidth { get; private set; }

        /// <summary>The height from the last measure pass.</summary>
        public int MeasuredHeight { get; private set; }

        /// <summary>Whether it sits in a window.</summary>
        public bool IsAttachedToWindow { get; private set; }

        /// <summary>Whether it has the focus.</summary>
        public bool IsFocused => _focused == this;

        /// <summary>The window's token while attached, else null.</summary>
        public IBinder WindowToken => IsAttachedToWindow ? Root._windowToken : null;

        private WindowToken _windowToken;

        /// <summary>The tree's observer.</summary>
        public ViewTreeObserver ViewTreeObserver => Root._observer ??= new ViewTreeObserver();

        private View Root => Parent is View parent ? parent.Root : this;

        /// <summary>Raised by a click.</summary>
        public event EventHandler Click
        {
            add => _clickHandlers.Add(value);
            remove => _clickHandlers.Remove(value);
        }

        /// <summary>Raised by a long click.</summary>
        public event EventHandler<LongClickEventArgs> LongClick;

        /// <summary>Sets the background to a color.</summary>
        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        /// <summary>Sets the background.</summary>
        public void SetBackground(Drawable background) => Background = background;

        /// <summary>Sets the padding.</summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        /// <summary>Sets the click listener (replacing the one set before).</summary>
        public void SetOnClickListener(IOnClickListener listener)
        {
            _clickListener = listener;
            Clickable |= listener != null;
        }

        /// <summary>Sets the touch listener, which sees touches before the view.</summary>
        public void SetOnTouchListener(IOnTouchListener listener) => _touchListener = listener;

        /// <summary>Clicks the view: calls the click listener and handlers; false when it has none.</summary>
        public virtual bool PerformClick()
        {
            _clickListener?.OnClick(this);
            foreach (var handler in _clickHandlers.ToList())
            {
                handler(this, EventArgs.Empty);
            }

            return _clickListener != null || _clickHandlers.Count > 0;
        }

        /// <summary>Long-clicks the view; true when a listener handled it.</summary>
        public bool PerformLongClick()
        {
            var args = new LongClickEventArgs(true);
            if (LongClick == null)
            {
                return false;
            }

            LongClick(this, args);
            return args.Handled;
        }

        /// <summary>Drops a pending long press.</summary>
        public void CancelLongPress()
        {
        }

        /// <summary>Hands a touch to the touch listener, then to OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Enabled && _touchListener != null && _touchListener.OnTouch(this, e))
            {
                return true;
            }

            return OnTouchEvent(e);
        }

        /// <summary>Handles a touch: a release on an enabled clickable view clicks it.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled)
            {
                return Clickable || LongClickable;
            }

            if (e.ActionMasked == MotionEventActions.Up && Clickable)
            {
                RequestFocus();
                PerformClick();
            }

            return Clickable || LongClickable;
        }

        /// <summary>The view with the id in this subtree, or null.</summary>
        public View FindViewById(int id) => id == 0 ? null : Find(view => view.Id == id);

        /// <summary>The view with the id in this subtree, as T, or null.</summary>
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        /// <summary>The focused view in this subtree, or null.</summary>
        public View FindFocus() => _focused != null ? Find(view => view == _focused) : null;

        /// <summary>Takes the focus.</summary>
        public bool RequestFocus()
        {
            _focused = this;
            return true;
        }

        /// <summary>Gives up the focus.</summary>
        public void ClearFocus()
        {
            if (_focused == this)
            {
                _focused = null;
            }
        }

        /// <summary>The focused view of the process, or null.</summary>
        internal static View Focused => _focused;

        /// <summary>The first view of this subtree that matches, depth first.</summary>
        internal virtual View Find(Func<View, bool> match) => match(this) ? this : null;

        /// <summary>Asks for a redraw.</summary>
        public void Invalidate()
        {
        }

        /// <summary>Asks for a layout pass (the launcher lays the tree out when it shows it).</summary>
        public void RequestLayout()
        {
        }

        /// <summary>Measures the view for the specs (see MeasureSpec).</summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>Measures: the spec's size, or 0 when unspecified.</summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(DefaultSize(widthMeasureSpec), DefaultSize(heightMeasureSpec));
        }

        private static int DefaultSize(int spec) => MeasureSpec.GetMode(spec) == MeasureSpecMode.Unspecified ? 0 : MeasureSpec.GetSize(spec);

        /// <summary>Stores the measured size.</summary>
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        /// <summary>Places the view; a root then tells the tree's global layout listeners.</summary>
        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            int oldWidth = Width, oldHeight = Height;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            if (Width != oldWidth || Height != oldHeight)
            {
                OnSizeChanged(Width, Height, oldWidth, oldHeight);
            }

            OnLayout(changed, l, t, r, b);
            if (Parent == null)
            {
                _observer?.DispatchOnGlobalLayout();
            }
        }

        /// <summary>Places the children.</summary>
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        /// <summary>Called when the size changed.</summary>
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        /// <summary>Draws the view.</summary>
        public void Draw(Canvas canvas)
        {
            OnDraw(canvas);
            DispatchDraw(canvas);
        }

        /// <summary>Draws the children.</summary>
        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        /// <summary>Draws the content.</summary>
        protected virtual void OnDraw(Canvas canvas)
        {
        }

        /// <summary>Called when the view enters a window.</summary>
        protected virtual void OnAttachedToWindow()
        {
        }

        /// <summary>Called when the device configuration changed.</summary>
        protected virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        /// <summary>Attaches this subtree to a window (its root holds the token).</summary>
        internal virtual void DispatchAttachedToWindow(WindowToken token)
        {
            if (Parent == null)
            {
                _windowToken = token;
            }

            if (!IsAttachedToWindow)
            {
                IsAttachedToWindow = true;
                OnAttachedToWindow();
            }
        }

        /// <summary>Detaches this subtree from its window.</summary>
        internal virtual void DispatchDetachedFromWindow()
        {
            IsAttachedToWindow = false;
            if (_focused == this)
            {
                _focused = null;
            }
        }

        /// <summary>
        /// Measure specs: a size with a mode packed in an int.
        /// </summary>
        public static class MeasureSpec
        {
            private const int ModeMask = unchecked((int)0xC0000000);

            /// <summary>The size part.</summary>
            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;

            /// <summary>The mode part.</summary>
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);

            /// <summary>Packs a size and a mode.</summary>
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
        }

        /// <summary>
        /// Listens to clicks.
        /// </summary>
        public interface IOnClickListener : IJavaObject
        {
            /// <summary>The view was clicked.</summary>
            void OnClick(View v);
        }

        /// <summary>
        /// Sees touches before the view.
        /// </summary>
        public interface IOnTouchListener : IJavaObject
        {
            /// <summary>True when the touch was used up.</summary>
            bool OnTouch(View v, MotionEvent e);
        }

        /// <summary>
        /// A long click.
        /// </summary>
        public sealed class LongClickEventArgs : EventArgs
        {
            /// <summary>For whether it is handled.</summary>
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            /// <summary>Whether a listener used it.</summary>
            public bool Handled { get; set; }
        }
    }

    /// <summary>
    /// A window's token.
    /// </summary>
    internal sealed class WindowToken : Java.Lang.Object, IBinder
    {
    }

    /// <summary>
    /// A view that holds child views.
    /// </summary>
    public abstract class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        /// <summary>For a context.</summary>
        protected ViewGroup(Context context) : base(context)
        {
        }

        /// <summary>For a context and layout attributes.</summary>
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>For a context, layout attributes and a default style.</summary>
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>The number of children.</summary>
        public int ChildCount => _children.Count;

        /// <summary>Draws the visible children.</summary>
        protected override void DispatchDraw(Canvas canvas) => _children.Where(child => child.Visibility == ViewStates.Visible).ToList().ForEach(child => child.Draw(canvas));

        /// <summary>The child at the index, or null.</summary>
        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        /// <summary>Adds a child at the end.</summary>
        public void AddView(View child) => AddView(child, -1);

        /// <summary>Adds a child with layout parameters.</summary>
        public void AddView(View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child, -1);
        }

        /// <summary>Adds a child at the index (-1 for the end); throws when it already has a parent.</summary>
        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null)
            {
                throw new IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            _children.Insert(index < 0 ? _children.Count : index, child);
            child.Parent = this;
            if (IsAttachedToWindow)
            {
                child.DispatchAttachedToWindow(null);
            }

            RequestLayout();
        }

        /// <summary>Removes a child.</summary>
        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view))
            {
                view.Parent = null;
                view.DispatchDetachedFromWindow();
                RequestLayout();
            }
        }

        /// <summary>Removes every child.</summary>
        public void RemoveAllViews()
        {
            foreach (var child in _children.ToList())
            {
                RemoveView(child);
            }
        }

        /// <summary>Whether this group takes a touch from its children.</summary>
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        /// <summary>Places the children.</summary>
        protected abstract override void OnLayout(bool changed, int l, int t, int r, int b);

        internal override View Find(Func<View, bool> match) => base.Find(match) ?? _children.Select(child => child.Find(match)).FirstOrDefault(view => view != null);

        internal override void DispatchAttachedToWindow(WindowToken token)
        {
            base.DispatchAttachedToWindow(token);
            _children.ForEach(child => child.DispatchAttachedToWindow(null));
        }

        internal override void DispatchDetachedFromWindow()
        {
            base.DispatchDetachedFromWindow();
            _children.ForEach(child => child.DispatchDetachedFromWindow());
        }

        /// <summary>
        /// A child's requested size.
        /// </summary>
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            /// <summary>For a width and height (pixels, MatchParent or WrapContent).</summary>
            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            /// <summary>The width.</summary>
            public int Width { get; set; }

            /// <summary>The height.</summary>
            public int Height { get; set; }
        }

        /// <summary>
        /// A child's requested size and margins.
        /// </summary>
        public class MarginLayoutParams : LayoutParams
        {
            /// <summary>For a width and height.</summary>
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>The left margin.</summary>
            public int LeftMargin { get; set; }

            /// <summary>The top margin.</summary>
            public int TopMargin { get; set; }

            /// <summary>The right margin.</summary>
            public int RightMargin { get; set; }

            /// <summary>The bottom margin.</summary>
            public int BottomMargin { get; set; }

            /// <summary>The start margin (left, left to right).</summary>
            public int MarginStart
            {
                get => LeftMargin;
                set => LeftMargin = value;
            }

            /// <summary>Sets the four margins.</summary>
            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    /// <summary>
    /// Listeners for the events of a view tree.
    /// </summary>
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        private readonly List<IOnGlobalLayoutListener> _listeners = new List<IOnGlobalLayoutListener>();

        internal ViewTreeObserver()
        {
        }

        /// <summary>Adds a listener for layout passes.</summary>
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _listeners.Add(listener);

        /// <summary>Removes a listener.</summary>
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim) => _listeners.Remove(victim);

        /// <summary>Tells the listeners a layout pass happened.</summary>
        public void DispatchOnGlobalLayout() => _listeners.ToList().ForEach(listener => listener.OnGlobalLayout());

        /// <summary>
        /// Listens to layout passes.
        /// </summary>
        public interface IOnGlobalLayoutListener : IJavaObject
        {
            /// <summary>A layout pass happened.</summary>
            void OnGlobalLayout();
        }
    }

    /// <summary>
    /// A touch: one pointer (id 0) at a position.
    /// </summary>
    public sealed class MotionEvent : Java.Lang.Object
    {
        private readonly float _x;
        private readonly float _y;

        private MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            _x = x;
            _y = y;
        }

        /// <summary>A new touch.</summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);

        /// <summary>The action, with the pointer index.</summary>
        public MotionEventActions Action { get; }

        /// <summary>The action alone.</summary>
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

        /// <summary>The x position.</summary>
        public float GetX() => _x;

        /// <summary>The y position.</summary>
        public float GetY() => _y;

        /// <summary>A pointer's x position.</summary>
        public float GetX(int pointerIndex) => CheckPointer(pointerIndex) ? _x : 0;

        /// <summary>A pointer's y position.</summary>
        public float GetY(int pointerIndex) => CheckPointer(pointerIndex) ? _y : 0;

        /// <summary>A pointer's id.</summary>
        public int GetPointerId(int pointerIndex) => CheckPointer(pointerIndex) ? 0 : -1;

        /// <summary>The index of a pointer id, or -1.</summary>
        public int FindPointerIndex(int pointerId) => pointerId == 0 ? 0 : -1;

        private static bool CheckPointer(int pointerIndex) => pointerIndex == 0 ? true : throw new IllegalArgumentException("pointerIndex out of range");
    }

    /// <summary>
    /// Builds views from the layout files copied beside the app (Resources/layout/NAME.xml): each element names a
    /// view class (a widget's simple name, or a Java class name such as androidx.appcompat.widget.Toolbar), with
    /// android:id and android:text read.
    /// </summary>
    public sealed class LayoutInflater : Java.Lang.Object
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private readonly Context _context;

        private LayoutInflater(Context context)
        {
            _context = context;
        }

        /// <summary>The inflater for a context.</summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        /// <summary>Builds the layout; added to the root (which is then returned) when one is given.</summary>
        public View Inflate(int resource, ViewGroup root)
        {
            var name = Resources.GetName(resource);
            if (name == null || !name.StartsWith("layout/", StringComparison.Ordinal))
            {
                throw new Resources.NotFoundException("Resource ID #0x" + resource.ToString("x"));
            }

            var path = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", name + ".xml");
            var view = Create(XDocument.Load(path).Root);
            if (root == null)
            {
                return view;
            }

            root.AddView(view);
            return root;
        }

        private View Create(XElement element)
        {
            var type = FindType(element.Name.LocalName) ?? throw new InflateException("Binary XML file: Error inflating class " + element.Name.LocalName);
            var view = (View)Activator.CreateInstance(type, _context);
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
            {
                view.Id = _context.Resources.GetIdentifier(id.TrimStart('@', '+'), null, id.StartsWith("@android:", StringComparison.Ordinal) ? "android" : null);
            }

            var text = (string)element.Attribute(AndroidNs + "text");
            if (text != null && view is Widget.TextView textView)
            {
                textView.Text = text;
            }

            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).AddView(Create(child));
            }

            return view;
        }

        private static Type FindType(string name)
        {
            var candidates = name.Contains('.')
                ? new[] { name.Replace("androidx.", "AndroidX.").Replace("com.google.android.material.", "Google.Android.Material.").Replace("android.", "Android.") }
                : new[] { "Android.Widget." + name, "Android.Views." + name };
            return AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(assembly => candidates.Select(candidate => assembly.GetType(candidate, false, true)))
                .FirstOrDefault(type => type != null && typeof(View).IsAssignableFrom(type));
        }
    }

    /// <summary>
    /// A layout file that cannot be built.
    /// </summary>
    public sealed class InflateException : Java.Lang.RuntimeException
    {
        internal InflateException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// An activity's or dialog's window: its flags and its decor view, which holds the content view.
    /// </summary>
    public sealed class Window : Java.Lang.Object
    {
        private readonly Widget.FrameLayout _decorView;

        internal Window(Context context)
        {
            _decorView = new Widget.FrameLayout(context);
            _decorView.DispatchAttachedToWindow(new WindowToken());
        }

        /// <summary>The top view of the window.</summary>
        public View DecorView => _decorView;

        /// <summary>Clears window flags.</summary>
        public void ClearFlags(WindowManagerFlags flags)
        {
        }

        /// <summary>Adds window flags.</summary>
        public void AddFlags(WindowManagerFlags flags)
        {
        }

        /// <summary>Sets the window flags of the mask.</summary>
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
        }

        /// <summary>Sets the status bar's color.</summary>
        public void SetStatusBarColor(Color color)
        {
        }

        /// <summary>Sets how the window meets the soft keyboard.</summary>
        public void SetSoftInputMode(SoftInput mode)
        {
        }

        /// <summary>Shows a view as the content.</summary>
        public void SetContentView(View view)
        {
            _decorView.RemoveAllViews();
            _decorView.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }
    }

    /// <summary>
    /// The window manager.
    /// </summary>
    public interface IWindowManager : IJavaObject
    {
        /// <summary>The screen.</summary>
        Display DefaultDisplay { get; }
    }

    /// <summary>
    /// The device's window manager.
    /// </summary>
    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    /// <summary>
    /// The screen: upright, the size of the display metrics.
    /// </summary>
    public sealed class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        /// <summary>The rotation.</summary>
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        /// <summary>The size in pixels.</summary>
        public void GetSize(Point outSize)
        {
            var metrics = Android.App.Application.Context.Resources.DisplayMetrics;
            outSize.X = metrics.WidthPixels;
            outSize.Y = metrics.HeightPixels;
        }
    }

    /// <summary>
    /// A buffer a camera or renderer draws into.
    /// </summary>
    public sealed class Surface : Java.Lang.Object
    {
        /// <summary>For a surface texture.</summary>
        public Surface(SurfaceTexture surfaceTexture)
        {
        }
    }

    /// <summary>
    /// A view that shows a surface texture; without a hardware-accelerated window the texture never becomes
    /// available.
    /// </summary>
    public class TextureView : View
    {
        /// <summary>For a context.</summary>
        public TextureView(Context context) : base(context)
        {
        }

        /// <summary>Whether the surface texture exists.</summary>
        public bool IsAvailable => SurfaceTexture != null;

        /// <summary>The surface texture, or null.</summary>
        public SurfaceTexture SurfaceTexture => null;

        /// <summary>Listens to the surface texture.</summary>
        public ISurfaceTextureListener SurfaceTextureListener { get; set; }

        /// <summary>Sets the transform applied to the texture.</summary>
        public void SetTransform(Matrix transform)
        {
        }

        /// <summary>
        /// Listens to the surface texture.
        /// </summary>
        public interface ISurfaceTextureListener : IJavaObject
        {
            /// <summary>It is ready.</summary>
            void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height);

            /// <summary>It is going; true to release it.</summary>
            bool OnSurfaceTextureDestroyed(SurfaceTexture surface);

            /// <summary>Its size changed.</summary>
            void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height);

            /// <summary>It has a new frame.</summary>
            void OnSurfaceTextureUpdated(SurfaceTexture surface);
        }
    }

    /// <summary>
    /// A menu.
    /// </summary>
    public interface IMenu : IJavaObject
    {
        /// <summary>Adds an item; its id is its position plus one.</summary>
        IMenuItem Add(string title);

        /// <summary>Adds an item with styled text.</summary>
        IMenuItem Add(ICharSequence title);

        /// <summary>Removes every item.</summary>
        void Clear();

        /// <summary>The item at the index.</summary>
        IMenuItem GetItem(int index);

        /// <summary>The number of items.</summary>
        int Size();

        /// <summary>Clicks the item with the id; false when there is none or it is disabled.</summary>
        bool PerformIdentifierAction(int id, int flags);
    }

    /// <summary>
    /// An item of a menu.
    /// </summary>
    public interface IMenuItem : IJavaObject
    {
        /// <summary>The item's id.</summary>
        int ItemId { get; }

        /// <summary>The title, styled.</summary>
        ICharSequence TitleFormatted { get; }

        /// <summary>Whether it can be clicked.</summary>
        bool IsEnabled { get; }

        /// <summary>Sets whether it can be clicked.</summary>
        IMenuItem SetEnabled(bool enabled);

        /// <summary>Sets the icon.</summary>
        IMenuItem SetIcon(Drawable icon);

        /// <summary>Sets the title.</summary>
        IMenuItem SetTitle(string title);

        /// <summary>Sets the styled title.</summary>
        IMenuItem SetTitle(ICharSequence title);

        /// <summary>Sets whether it shows in the action bar.</summary>
        void SetShowAsAction(ShowAsAction actionEnum);

        /// <summary>Sets the click listener.</summary>
        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener);
    }

    /// <summary>
    /// Listens to a menu item's clicks.
    /// </summary>
    public interface IMenuItemOnMenuItemClickListener : IJavaObject
    {
        /// <summary>True when the click was used up.</summary>
        bool OnMenuItemClick(IMenuItem item);
    }

    /// <summary>
    /// A list of menu items; a click goes to the item's listener, then to the menu's owner.
    /// </summary>
    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        private readonly List<MenuItem> _items = new List<MenuItem>();
        private readonly Func<IMenuItem, bool> _onItemClick;

        internal Menu(Func<IMenuItem, bool> onItemClick)
        {
            _onItemClick = onItemClick;
        }

        /// <summary>Raised when items are added or removed.</summary>
        internal event EventHandler Changed;

        public IMenuItem Add(string title) => Add(new Java.Lang.String(title));

        public IMenuItem Add(ICharSequence title)
        {
            var item = new MenuItem(_items.Count + 1, title);
            _items.Add(item);
            Changed?.Invoke(this, EventArgs.Empty);
            return item;
        }

        public void Clear()
        {
            _items.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IMenuItem GetItem(int index) => _items[index];

        public int Size() => _items.Count;

        public bool PerformIdentifierAction(int id, int flags)
        {
            var item = _items.FirstOrDefault(candidate => candidate.ItemId == id);
            if (item == null || !item.IsEnabled)
            {
                return false;
            }

            return item.Listener?.OnMenuItemClick(item) == true || _onItemClick(item);
        }
    }

    /// <summary>
    /// An item of a menu.
    /// </summary>
    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal MenuItem(int itemId, ICharSequence title)
        {
            ItemId = itemId;
            TitleFormatted = title;
        }

        public int ItemId { get; }

        public ICharSequence TitleFormatted { get; private set; }

        public bool IsEnabled { get; private set; } = true;

        internal Drawable Icon { get; private set; }

        internal ShowAsAction ShowAsAction { get; private set; }

        internal IMenuItemOnMenuItemClickListener Listener { get; private set; }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        public IMenuItem SetIcon(Drawable icon)
        {
            Icon = icon;
            return this;
        }

        public IMenuItem SetTitle(string title) => SetTitle(new Java.Lang.String(title));

        public IMenuItem SetTitle(ICharSequence title)
        {
            TitleFormatted = title;
            return this;
        }

        public void SetShowAsAction(ShowAsAction actionEnum) => ShowAsAction = actionEnum;

        public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener menuItemClickListener)
        {
            Listener = menuItemClickListener;
            return this;
        }

        public override string ToString() => TitleFormatted?.ToString();
    }

    /// <summary>
    /// Detects pinch gestures; a single pointer never scales.
    /// </summary>
    public sealed class ScaleGestureDetector : Java.Lang.Object
    {
        /// <summary>For a context and a listener.</summary>
        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener)
        {
        }

        /// <summary>Whether a pinch is going on.</summary>
        public bool IsInProgress => false;

        /// <summary>The scale since the last event.</summary>
        public float ScaleFactor => 1f;

        /// <summary>Looks at a touch.</summary>
        public bool OnTouchEvent(MotionEvent e) => true;

        /// <summary>
        /// Listens to pinches.
        /// </summary>
        public interface IOnScaleGestureListener : IJavaObject
        {
            /// <summary>The pinch scaled; true when used.</summary>
            bool OnScale(ScaleGestureDetector detector);
        }

        /// <summary>
        /// A listener with nothing to do.
        /// </summary>
        public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
        {
            /// <inheritdoc />
            public virtual bool OnScale(ScaleGestureDetector detector) => false;
        }
    }
}

namespace Android.Views.InputMethods
{
    /// <summary>
    /// Editor actions and options.
    /// </summary>
    [Flags]
    public enum ImeAction
    {
        ImeNull = 0,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        ImeFlagNoExtractUi = 268435456,
    }

    /// <summary>
    /// How the soft keyboard is hidden.
    /// </summary>
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    /// <summary>
    /// The soft keyboard: it shows while an editable text view has the focus.
    /// </summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        /// <summary>Whether the keyboard is typing into a view.</summary>
        public bool IsAcceptingText => View.Focused is Widget.EditText;

        /// <summary>Hides the keyboard of the window; true when it was shown there.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var focused = View.Focused;
            if (focused is Widget.EditText && focused.WindowToken == windowToken)
            {
                focused.ClearFocus();
                return true;
            }

            return false;
        }
    }
}
