// Stand-in for Google's Material components library of the app (bottom sheets, bottom navigation): a bottom
// sheet dialog puts its content in the design_bottom_sheet frame that its behaviour moves between states; a
// bottom navigation view shows one item view per menu item, each with its two label views.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomSheet
{
    /// <summary>
    /// A dialog that slides up from the bottom: its content sits in a frame with the id design_bottom_sheet.
    /// </summary>
    public class BottomSheetDialog : AndroidX.AppCompat.App.AppCompatDialog
    {
        /// <summary>For a context.</summary>
        public BottomSheetDialog(Context context) : this(context, 0)
        {
        }

        /// <summary>For a context and a theme.</summary>
        public BottomSheetDialog(Context context, int theme) : base(context, theme)
        {
        }

        /// <summary>Shows a view as the content, inside the sheet's frame.</summary>
        public override void SetContentView(View view)
        {
            var sheet = new FrameLayout(Context) { Id = Context.Resources.GetIdentifier("design_bottom_sheet", "id", Context.PackageName) };
            sheet.AddView(view);
            base.SetContentView(sheet);
        }
    }

    /// <summary>
    /// A dialog fragment shown as a bottom sheet.
    /// </summary>
    public class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
    {
        public override global::Android.App.Dialog OnCreateDialog(global::Android.OS.Bundle savedInstanceState) => new BottomSheetDialog(Context, Theme);
    }

    /// <summary>
    /// How a bottom sheet moves: its peek height and state; state changes are told to the callbacks.
    /// </summary>
    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;

        private static readonly ConditionalWeakTable<View, BottomSheetBehavior> Behaviors = new ConditionalWeakTable<View, BottomSheetBehavior>();
        private readonly List<BottomSheetCallback> _callbacks = new List<BottomSheetCallback>();
        private readonly View _sheet;
        private int _state = StateCollapsed;

        private BottomSheetBehavior(View sheet)
        {
            _sheet = sheet;
        }

        /// <summary>The behavior of a sheet.</summary>
        public static BottomSheetBehavior From(View view) => Behaviors.GetValue(view ?? throw new ArgumentNullException(nameof(view)), sheet => new BottomSheetBehavior(sheet));

        /// <summary>The height shown while collapsed, in pixels.</summary>
        public int PeekHeight { get; set; }

        /// <summary>The state; setting another tells the callbacks.</summary>
        public int State
        {
            get => _state;
            set
            {
                if (value == _state)
                {
                    return;
                }

                _state = value;
                _callbacks.ForEach(callback => callback.OnStateChanged(_sheet, value));
            }
        }

        /// <summary>Adds a callback.</summary>
        public void AddBottomSheetCallback(BottomSheetCallback callback) => _callbacks.Add(callback);

        /// <summary>
        /// Told when the sheet moves.
        /// </summary>
        public abstract class BottomSheetCallback : Java.Lang.Object
        {
            /// <summary>The sheet slid.</summary>
            public abstract void OnSlide(View bottomSheet, float slideOffset);

            /// <summary>The state changed.</summary>
            public abstract void OnStateChanged(View bottomSheet, int newState);
        }
    }
}

namespace Google.Android.Material.Navigation
{
    /// <summary>
    /// A bar of navigation items from a menu: clicking an item selects it, clicking the selected one reselects it.
    /// </summary>
    public abstract class NavigationBarView : FrameLayout
    {
        private IOnItemSelectedListener _selectedListener;
        private IOnItemReselectedListener _reselectedListener;

        /// <summary>For a context.</summary>
        protected NavigationBarView(Context context) : base(context)
        {
            Menu = new global::Android.Views.Menu(OnItemClick);
        }

        /// <summary>The items.</summary>
        public IMenu Menu { get; }

        /// <summary>The selected item's id.</summary>
        public int SelectedItemId { get; set; }

        /// <summary>How the labels show (see LabelVisibilityMode).</summary>
        public int LabelVisibilityMode { get; set; } = -1;

        /// <summary>Sets the listener for selections.</summary>
        public void SetOnItemSelectedListener(IOnItemSelectedListener listener) => _selectedListener = listener;

        /// <summary>Sets the listener for reselections.</summary>
        public void SetOnItemReselectedListener(IOnItemReselectedListener listener) => _reselectedListener = listener;

        private bool OnItemClick(IMenuItem item)
        {
            if (item.ItemId == SelectedItemId)
            {
                _reselectedListener?.OnNavigationItemReselected(item);
                return true;
            }

            if (_selectedListener == null || _selectedListener.OnNavigationItemSelected(item))
            {
                SelectedItemId = item.ItemId;
            }

            return true;
        }

        /// <summary>
        /// Told when an item is selected.
        /// </summary>
        public interface IOnItemSelectedListener : IJavaObject
        {
            /// <summary>True to show the item as selected.</summary>
            bool OnNavigationItemSelected(IMenuItem item);
        }

        /// <summary>
        /// Told when the selected item is clicked again.
        /// </summary>
        public interface IOnItemReselectedListener : IJavaObject
        {
            /// <summary>The item was reselected.</summary>
            void OnNavigationItemReselected(IMenuItem item);
        }
    }
}

namespace Google.Android.Material.BottomNavigation
{
    /// <summary>
    /// How navigation labels show.
    /// </summary>
    public static class LabelVisibilityMode
    {
        public const int LabelVisibilityLabeled = 1;
    }

    /// <summary>
    /// A bottom navigation bar: its first child is the menu view, rebuilt with one item view per menu item.
    /// </summary>
    public class BottomNavigationView : Navigation.NavigationBarView
    {
        private readonly BottomNavigationMenuView _menuView;

        /// <summary>For a context.</summary>
        public BottomNavigationView(Context context) : base(context)
        {
            _menuView = new BottomNavigationMenuView(context);
            AddView(_menuView);
            ((global::Android.Views.Menu)Menu).Changed += (sender, e) => _menuView.Build(Menu);
        }
    }

    /// <summary>
    /// The item views of a bottom navigation bar.
    /// </summary>
    public class BottomNavigationMenuView : LinearLayout
    {
        /// <summary>For a context.</summary>
        public BottomNavigationMenuView(Context context) : base(context)
        {
        }

        internal void Build(IMenu menu)
        {
            RemoveAllViews();
            for (var i = 0; i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);
                var view = new BottomNavigationItemView(Context, item.TitleFormatted?.ToString());
                view.Click += (sender, e) => menu.PerformIdentifierAction(item.ItemId, 0);
                AddView(view);
            }
        }
    }

    /// <summary>
    /// A navigation item: its large and small label views (navigation_bar_item_large_label_view and
    /// navigation_bar_item_small_label_view).
    /// </summary>
    public class BottomNavigationItemView : FrameLayout
    {
        /// <summary>For a context and the item's title.</summary>
        internal BottomNavigationItemView(Context context, string title) : base(context)
        {
            Clickable = true;
            var resources = context.Resources;
            AddView(new TextView(context) { Id = resources.GetIdentifier("navigation_bar_item_large_label_view", "id", context.PackageName), Text = title });
            AddView(new TextView(context) { Id = resources.GetIdentifier("navigation_bar_item_small_label_view", "id", context.PackageName), Text = title });
        }
    }
}
