// Stand-in for the renderers of Xamarin.Forms' Android platform: the native view groups that show Xamarin.Forms
// elements, with the base classes, events and platform helpers the app's renderers derive from or call. Off a device
// nothing is drawn (the launcher prints the Xamarin.Forms pages), so a renderer only keeps its element and native
// control and passes on the element's changes.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Widget;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The element a renderer showed before and shows now.
    /// </summary>
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        /// <summary>
        /// Gets the element shown before.
        /// </summary>
        public TElement OldElement { get; }

        /// <summary>
        /// Gets the element shown now.
        /// </summary>
        public TElement NewElement { get; }
    }

    /// <summary>
    /// A native view that shows a Xamarin.Forms element.
    /// </summary>
    public interface IVisualElementRenderer
    {
        /// <summary>
        /// Gets the element shown.
        /// </summary>
        VisualElement Element { get; }

        /// <summary>
        /// Gets the native view that shows the element.
        /// </summary>
        AView View { get; }

        /// <summary>
        /// Shows the element.
        /// </summary>
        void SetElement(VisualElement element);
    }

    /// <summary>
    /// A view group that shows a Xamarin.Forms element and follows its property changes.
    /// </summary>
    public abstract class VisualElementRenderer<TElement> : AViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        /// <summary>
        /// Creates the renderer in the application's context.
        /// </summary>
        protected VisualElementRenderer() : this(global::Android.App.Application.Context)
        {
        }

        /// <summary>
        /// Creates the renderer.
        /// </summary>
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Gets the element shown.
        /// </summary>
        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        AView IVisualElementRenderer.View => this;

        /// <summary>
        /// Gets the renderer as a view group.
        /// </summary>
        public AViewGroup ViewGroup => this;

        /// <summary>
        /// Gets or sets whether the renderer makes renderers for the element's children; this stand-in makes none for
        /// any renderer, so only the setting is kept.
        /// </summary>
        protected bool AutoPackage { get; set; } = true;

        /// <summary>
        /// Shows the element.
        /// </summary>
        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null) oldElement.PropertyChanged -= OnElementPropertyChanged;

            Element = element;
            if (element != null) element.PropertyChanged += OnElementPropertyChanged;

            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
        }

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        /// <summary>
        /// Lays the native views out again.
        /// </summary>
        public void UpdateLayout() => RequestLayout();

        /// <summary>
        /// Called when the renderer shows another element.
        /// </summary>
        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        /// <summary>
        /// Called when a property of the element changes.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The native views fill the renderer.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            for (var i = 0; i < ChildCount; i++)
            {
                GetChildAt(i).Layout(0, 0, r - l, b - t);
            }
        }

        /// <summary>
        /// Lets go of the element.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null) SetElement(null);

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A renderer that shows a view through a native control.
    /// </summary>
    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        /// <summary>
        /// Creates the renderer in the application's context.
        /// </summary>
        protected ViewRenderer()
        {
        }

        /// <summary>
        /// Creates the renderer.
        /// </summary>
        protected ViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Gets the native control.
        /// </summary>
        public TNativeView Control { get; private set; }

        /// <summary>
        /// Creates the native control, or null when the renderer sets one itself.
        /// </summary>
        protected virtual TNativeView CreateNativeControl() => null;

        /// <summary>
        /// Shows the native control in the renderer.
        /// </summary>
        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null) RemoveView(Control);

            Control = control;
            AddView(control);
        }

        /// <summary>
        /// Creates the native control for the first element.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (Control == null && e.NewElement != null && CreateNativeControl() is TNativeView control)
            {
                SetNativeControl(control);
            }

            base.OnElementChanged(e);
        }
    }

    /// <summary>
    /// A renderer for any view.
    /// </summary>
    public abstract class ViewRenderer : ViewRenderer<View, AView>
    {
        /// <summary>
        /// Creates the renderer in the application's context.
        /// </summary>
        protected ViewRenderer()
        {
        }
    }

    /// <summary>
    /// The renderer of a page; the page appears when the renderer enters a window (as in a sheet's dialog).
    /// </summary>
    public class PageRenderer : VisualElementRenderer<Page>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public PageRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            Element?.SendAppearing();
        }
    }

    /// <summary>
    /// The renderer of a label: a text view.
    /// </summary>
    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public LabelRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override TextView CreateNativeControl() => new TextView(Context);
    }

    /// <summary>
    /// The text field of entries and editors.
    /// </summary>
    public class FormsEditText : EditText
    {
        /// <summary>
        /// Creates the field.
        /// </summary>
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// The renderer of an entry: a text field.
    /// </summary>
    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public EntryRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
    }

    /// <summary>
    /// The renderer of an editor: a text field.
    /// </summary>
    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public EditorRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
    }

    /// <summary>
    /// The renderer of a date picker: a text field that opens the date dialog.
    /// </summary>
    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public DatePickerRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    /// <summary>
    /// The renderer of a time picker: a text field that opens the time dialog.
    /// </summary>
    public class TimePickerRenderer : ViewRenderer<TimePicker, EditText>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public TimePickerRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    /// <summary>
    /// The renderer of a picker: a text field that opens the list of items.
    /// </summary>
    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public PickerRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    /// <summary>
    /// The renderer of a switch.
    /// </summary>
    public class SwitchRenderer : ViewRenderer<Switch, global::Android.Widget.Switch>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public SwitchRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override global::Android.Widget.Switch CreateNativeControl() => new global::Android.Widget.Switch(Context);
    }

    /// <summary>
    /// The renderer of a button.
    /// </summary>
    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public ButtonRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override global::Android.Widget.Button CreateNativeControl() => new global::Android.Widget.Button(Context);
    }

    /// <summary>
    /// The renderer of a search bar: a search view whose submitted query runs the bar's search.
    /// </summary>
    public class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>, SearchView.IOnQueryTextListener
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public SearchBarRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override SearchView CreateNativeControl()
        {
            var searchView = new SearchView(Context);
            searchView.SetOnQueryTextListener(this);
            return searchView;
        }

        bool SearchView.IOnQueryTextListener.OnQueryTextChange(string newText)
        {
            ((IElementController)Element).SetValueFromRenderer(SearchBar.TextProperty, newText);
            return true;
        }

        bool SearchView.IOnQueryTextListener.OnQueryTextSubmit(string query)
        {
            ((IElementController)Element).SetValueFromRenderer(SearchBar.TextProperty, query);
            ((ISearchBarController)Element).OnSearchButtonPressed();
            return true;
        }
    }

    /// <summary>
    /// The renderer of a list view: a native list.
    /// </summary>
    public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public ListViewRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override global::Android.Widget.ListView CreateNativeControl() => new global::Android.Widget.ListView(Context);
    }

    /// <summary>
    /// The renderer of a table view: a native list whose rows the model renderer makes.
    /// </summary>
    public class TableViewRenderer : ViewRenderer<TableView, global::Android.Widget.ListView>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public TableViewRenderer(Context context) : base(context)
        {
        }

        /// <inheritdoc />
        protected override global::Android.Widget.ListView CreateNativeControl() => new global::Android.Widget.ListView(Context);

        /// <summary>
        /// Gives the list its rows for the table.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TableView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null) Control.Adapter = GetModelRenderer(Control, e.NewElement);
        }

        /// <summary>
        /// Creates what makes the list's rows.
        /// </summary>
        protected virtual TableViewModelRenderer GetModelRenderer(global::Android.Widget.ListView listView, TableView view) => new TableViewModelRenderer(Context, listView, view);
    }

    /// <summary>
    /// Makes the rows of a table view: per section its title, then its cells.
    /// </summary>
    public class TableViewModelRenderer : BaseAdapter<Cell>
    {
        private readonly Context _context;
        private readonly TableView _view;

        /// <summary>
        /// Creates the rows of the table.
        /// </summary>
        public TableViewModelRenderer(Context context, global::Android.Widget.ListView listView, TableView view)
        {
            _context = context;
            _view = view;
        }

        /// <inheritdoc />
        public override int Count => _view.Root.Sum(section => section.Count + 1);

        /// <inheritdoc />
        public override Cell this[int position] => GetCellForPosition(position);

        /// <inheritdoc />
        public override long GetItemId(int position) => position;

        /// <summary>
        /// A row showing the cell's text.
        /// </summary>
        public override AView GetView(int position, AView convertView, AViewGroup parent)
        {
            var row = convertView as TextView ?? new TextView(_context);
            row.Text = (GetCellForPosition(position) as TextCell)?.Text;
            return row;
        }

        /// <summary>
        /// Gets the cell of the row: a section's first row is a text cell with its title.
        /// </summary>
        protected virtual Cell GetCellForPosition(int position)
        {
            foreach (var section in _view.Root)
            {
                if (position == 0) return new TextCell { Text = section.Title };
                if (position <= section.Count) return section[position - 1];

                position -= section.Count + 1;
            }

            throw new ArgumentOutOfRangeException(nameof(position));
        }
    }

    /// <summary>
    /// An effect applied to the native view of an element.
    /// </summary>
    public abstract class PlatformEffect : PlatformEffect<AViewGroup, AView>
    {
    }

    /// <summary>
    /// Helpers for the renderers of elements.
    /// </summary>
    public sealed partial class Platform
    {
        private static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> Renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        /// <summary>
        /// Gets the renderer of the element, or null.
        /// </summary>
        public static IVisualElementRenderer GetRenderer(VisualElement element) => Renderers.TryGetValue(element, out var renderer) ? renderer : null;

        /// <summary>
        /// Sets the renderer of the element.
        /// </summary>
        public static void SetRenderer(VisualElement element, IVisualElementRenderer renderer)
        {
            Renderers.Remove(element);
            Renderers.Add(element, renderer);
        }

        /// <summary>
        /// Creates a renderer that shows the element: pages and views get the renderer registered for their type (an app's
        /// ExportRenderer), other pages a page renderer.
        /// </summary>
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            var type = Xamarin.Forms.Internals.Registrar.Registered.GetHandlerType(element.GetType());
            if (!(element is Page page))
            {
                if (type == null) throw new NotSupportedException($"No renderer for {element.GetType()} off a device.");
                var viewRenderer = (IVisualElementRenderer)Activator.CreateInstance(type, context);
                viewRenderer.SetElement(element);
                return viewRenderer;
            }

            var renderer = type != null && typeof(PageRenderer).IsAssignableFrom(type) ? (PageRenderer)Activator.CreateInstance(type, context) : new PageRenderer(context);
            renderer.SetElement(page);
            return renderer;
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    /// <summary>
    /// A renderer that shows a view through a native control.
    /// </summary>
    public abstract class ViewRenderer<TView, TNativeView> : Android.ViewRenderer<TView, TNativeView> where TView : View where TNativeView : AView
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        protected ViewRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// The renderer of a navigation page.
    /// </summary>
    public class NavigationPageRenderer : VisualElementRenderer<NavigationPage>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public NavigationPageRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// The renderer of a tabbed page.
    /// </summary>
    public class TabbedPageRenderer : VisualElementRenderer<TabbedPage>
    {
        /// <summary>
        /// Creates the renderer.
        /// </summary>
        public TabbedPageRenderer(Context context) : base(context)
        {
        }
    }
}
