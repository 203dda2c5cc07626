/*
 * Shows a Xamarin.Forms page inside an Android Material bottom sheet dialog. The service finds its
 * dialog fragment by one fixed tag in the context's fragment manager, so only one sheet is tracked
 * at a time, and dismiss, page lookup and expansion all act on that fragment. The fragment hosts a
 * SheetViewGroup that wraps the page's renderer. The sheet peeks at half the screen height and
 * expands when a focused EditText is inside it. Collapsing the sheet clears that focus and hides
 * the keyboard.
 */
#nullable enable

using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using Google.Android.Material.BottomSheet;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    class SheetService : ISheetService
    {
        /// <summary>
        /// Must be an Activity, because SheetDialogFragment casts it to one and uses its window.
        /// </summary>
        private Context _context;

        public SheetService(Context context)
        {
            _context = context;
        }

        public void CreatePageRenderer(IPage page)
        {
            GetPageRenderer((Page)page, _context);
        }

        /// <summary>
        /// Reuses the renderer already attached to the page, or creates one with the given context
        /// and attaches it. RemoveFromParent detaches it from any earlier parent, because Android
        /// will not add a view that still has a parent to a new SheetViewGroup.
        /// </summary>
        private static PageRenderer GetPageRenderer(Page page, Context context)
        {
            PageRenderer vr = (PageRenderer)Xamarin.Forms.Platform.Android.Platform.GetRenderer(page);
            if (vr is null)
            {
                vr = (PageRenderer)Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(page, context);
                Xamarin.Forms.Platform.Android.Platform.SetRenderer(page, vr);
            }
            vr.RemoveFromParent();
            return vr;
        }

        /// <summary>
        /// If a sheet is already shown under the tag, nothing happens: the new page is not shown
        /// and its callback is dropped. ShowNow commits the fragment at once, so a lookup right
        /// after this call finds it. The returned task is already complete and does not wait for
        /// the sheet to be dismissed.
        /// </summary>
        public Task ShowPageAsync(IPage page, Action? dismissCallback, bool isExpanded)
        {
            if (_context.GetFragmentManager().FindFragmentByTag("SheetDialogFragment") is null)
            {
                SheetDialogFragment sheetDialogFragment = new SheetDialogFragment((Page)page, isExpanded, _context)
                {
                    DismissCallback = dismissCallback
                };
                sheetDialogFragment.ShowNow(_context.GetFragmentManager(), "SheetDialogFragment");
            }
            return Task.CompletedTask;
        }

        public Task DismissAsync(bool invokeDismissCallback)
        {
            if (_context.GetFragmentManager().FindFragmentByTag("SheetDialogFragment") is SheetDialogFragment sheetDialogFragment)
            {
                // Clearing the callback before Dismiss stops OnDismiss from invoking it.
                if (!invokeDismissCallback)
                    sheetDialogFragment.DismissCallback = null;
                sheetDialogFragment.Dismiss();
            }
            return Task.CompletedTask;
        }

        public IPage? GetPage()
        {
            if (_context.GetFragmentManager().FindFragmentByTag("SheetDialogFragment") is SheetDialogFragment sheetDialogFragment)
                return (IPage)sheetDialogFragment.GetPage();
            return null;
        }

        public void ExpandCurrentSheet()
        {
            if (_context.GetFragmentManager().FindFragmentByTag("SheetDialogFragment") is SheetDialogFragment sheetDialogFragment)
            {
                sheetDialogFragment.ExpandCurrentSheet();
            }
        }

        private class SheetDialogFragment : BottomSheetDialogFragment, ViewTreeObserver.IOnGlobalLayoutListener
        {
            private Page _page;
            private Activity _activity;
            private SheetViewGroup _sheetViewGroup;
            private bool _isExpanded;

            public Action? DismissCallback { get; set; }

            public SheetDialogFragment(Page page, bool isExpanded, Context context)
            {
                _page = page;
                _sheetViewGroup = new SheetViewGroup(page, context);
                _isExpanded = isExpanded;
                _activity = (Activity)context;
                // Listens to every layout pass of the activity window so that OnGlobalLayout can
                // react when the keyboard opens. OnDismiss removes this listener.
                _activity.Window.DecorView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
            }

            public override int Theme => Resource.Style.AppBottomSheetDialogTheme;

            private FrameLayout? _bottomSheet;
            private BottomSheetCallback? _bottomSheetCallback;

            public override void OnStart()
            {
                base.OnStart();
                // The Material dialog's sheet container is looked up by resource name. It exists
                // only after the dialog has been created, so this lookup is done in OnStart.
                _bottomSheet = (FrameLayout)Dialog.FindViewById(this.Context.Resources.GetIdentifier("design_bottom_sheet", "id", Context.PackageName));
                _bottomSheet.SetBackgroundColor(Android.Graphics.Color.Transparent);
                BottomSheetBehavior behavior = BottomSheetBehavior.From(_bottomSheet);
                // For example, a screen 1920 px tall gives a peek height of 960 px.
                behavior.PeekHeight = Resources.DisplayMetrics.HeightPixels / 2;
                // When isExpanded is false, the behavior keeps its current state.
                behavior.State = _isExpanded ? BottomSheetBehavior.StateExpanded : behavior.State;
                // OnStart can run more than once for the same fragment. The null check keeps only
                // one callback registered.
                if (_bottomSheetCallback is null)
                {
                    _bottomSheetCallback = new BottomSheetCallback(Context);
                    behavior.AddBottomSheetCallback(_bottomSheetCallback);
                }
            }

            public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
            {
                // Always returns the same view group built in the constructor, which holds the
                // page renderer.
                return _sheetViewGroup;
            }

            public override void OnDismiss(IDialogInterface dialog)
            {
                base.OnDismiss(dialog);
                DismissCallback?.Invoke();
                _activity.Window.DecorView.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }

            public void OnGlobalLayout()
            {
                // If a focused EditText sits in a sheet that is not expanded, this expands the
                // sheet, for example when the keyboard opens on a half-height sheet. _bottomSheet
                // is null until OnStart, so layouts before that do nothing.
                if (_bottomSheet?.FindFocus() is EditText && BottomSheetBehavior.From(_bottomSheet) is BottomSheetBehavior behavior && behavior.State != BottomSheetBehavior.StateExpanded)
                    behavior.State = BottomSheetBehavior.StateExpanded;
            }

            public void ExpandCurrentSheet()
            {
                if (BottomSheetBehavior.From(_bottomSheet) is BottomSheetBehavior behavior)
                    behavior.State = BottomSheetBehavior.StateExpanded;
            }

            public Page GetPage()
            {
                return _page;
            }

            private class BottomSheetCallback : BottomSheetBehavior.BottomSheetCallback
            {
                private Context _context;

                public BottomSheetCallback(Context context)
                {
                    _context = context;
                }

                public override void OnSlide(Android.Views.View? bottomSheet, float newState)
                {

                }

                public override void OnStateChanged(Android.Views.View bottomSheet, int newState)
                {
                    // This is the counterpart of OnGlobalLayout. When the user drags the sheet
                    // down to collapsed, the focused field loses focus and the soft keyboard is
                    // hidden.
                    if (newState == BottomSheetBehavior.StateCollapsed && bottomSheet.FindFocus() is EditText editText)
                    {
                        editText.ClearFocus();
                        InputMethodManager manager = (InputMethodManager)_context.GetSystemService(Context.InputMethodService);
                        manager.HideSoftInputFromWindow(editText.WindowToken, 0);
                    }
                }
            }
        }

        private class SheetViewGroup : ViewGroup
        {
            private PageRenderer? _renderer;
            public SheetViewGroup(Page page, Context context) : base(context)
            {
                AddView(_renderer = GetPageRenderer(page, context));
            }

            protected override void OnLayout(bool changed, int l, int t, int r, int b)
            {
                // Android passes the bounds in pixels, and the Forms element's width and height
                // are converted with FromPixels. For example, 1080 px at density 3 becomes 360.
                _renderer.Element.Layout(new Xamarin.Forms.Rectangle(l, t, Context.FromPixels(r - l), Context.FromPixels(b - t)));
                // Applies the new Forms bounds to the renderer's native child views.
                _renderer.UpdateLayout();
            }
        }
    }
}
