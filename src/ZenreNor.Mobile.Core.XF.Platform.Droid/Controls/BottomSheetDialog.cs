/*
 * Shows a list of action-sheet items in a Material bottom sheet on Android. The dialog puts an
 * ActionSheetItemsList into a ListView through a nested adapter. The adapter builds one TextView
 * per row, colours it by destructiveness and executability, and runs the item's command on tap
 * after closing the sheet through the Dismiss delegate it was given. Creating the sheet subscribes
 * to the activity lifecycle event and Dismiss unsubscribes, so a pause of the activity closes the
 * sheet.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Google.Android.Material.BottomSheet;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Apps;
using Path = System.IO.Path;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls
{
    internal sealed class BottomSheetDialog : Google.Android.Material.BottomSheet.BottomSheetDialog, View.IOnClickListener
    {
        private readonly ActionSheetItemsList _actionSheetItems;

        public BottomSheetDialog(Context context, ActionSheetItemsList actionSheetItems) : base(context)
        {
            _actionSheetItems = actionSheetItems;
        }

        /// <summary>
        /// The items as a list; a click on a row runs the item. While shown, the sheet
        /// follows the activity's lifecycle.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(new NoScrollListview(Context) { Adapter = new BottomSheetsAdapter(Context, _actionSheetItems, Dismiss) });
            // Paired with the unsubscription in Dismiss. Pause, a tap on a row and OnClick all
            // close the sheet through the Dismiss override below.
            BaseMainActivity.ActivityLifecycle += Handle_ActivityLifecycle;
        }

		/// <summary>
		/// Detaches the lifecycle handler after the base dismissal, so the static event stops
		/// holding a reference to this dialog.
		/// </summary>
		public override void Dismiss()
        {
            base.Dismiss();
            BaseMainActivity.ActivityLifecycle -= Handle_ActivityLifecycle;
        }

        public void OnClick(View v)
        {
            Dismiss();
        }
        private void Handle_ActivityLifecycle(object sender, ActivityLifecycleEventArgs e)
        {
            // Only the pause stage closes the sheet. Other lifecycle names are ignored, and the
            // name is compared as an exact string.
            if (e.LifecycleName == "OnPause")
            {
                Dismiss();
            }
        }

        private sealed class NoScrollListview : ListView
        {
            public NoScrollListview(Context context) : base(context)
            {
                SetBackgroundColor(Color.White);

                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent);
            }

            public override bool OnTouchEvent(MotionEvent e)
            {
                // Masking removes the pointer-index bits, so a move of any finger matches.
                var action = e.Action & MotionEventActions.Mask;
                if (action == MotionEventActions.Move)
                {
                    // Moves are reported as unhandled, so the list does not scroll on a drag. Down
                    // and up events still reach the base handler, so rows stay clickable.
                    return false;
                }

                return base.OnTouchEvent(e);
            }
        }

        private class BottomSheetsAdapter : BaseAdapter<ActionSheetItem>
        {
            private readonly ActionSheetItemsList _tableItems;
            private readonly Context _context;
            private readonly LayoutInflater _inflater;
            private readonly Action _dismissBottomSheet;

            /// <summary>
            /// Holds the first CanExecute answer for each row position for the adapter's whole
            /// lifetime. Later renders of the same row reuse it.
            /// </summary>
            private readonly Dictionary<int, bool> _canExecuteResults = new Dictionary<int, bool>();

            public BottomSheetsAdapter(Context context, ActionSheetItemsList items, Action dismissBottomSheet)
            {
                _context = context;
                _tableItems = items;
                _dismissBottomSheet = dismissBottomSheet;
                _inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            }

            public override ActionSheetItem this[int position] => _tableItems[position];

            public override int Count => _tableItems.Count;

            /// <summary>
            /// The position doubles as the id.
            /// </summary>
            public override long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // A new row view is inflated on every call, and convertView is not reused.
                TextView textView = (TextView)_inflater.Inflate(BaseMainActivity.TextViewResource, null);
                textView.SetSingleLine(true);
                textView.Ellipsize = Android.Text.TextUtils.TruncateAt.End;

                if (!string.IsNullOrWhiteSpace(_tableItems[position].Text))
                {
                    textView.Text = _tableItems[position].Text;
                    // This colour is provisional: AssignColors below sets the final one from the
                    // executability check.
                    textView.SetTextColor(_tableItems[position].IsDestructive ? Color.Red : Color.Black);
                }
                else
                {
                    // Blank text fails when the row is rendered, not when the list is built.
                    throw new Exception("ActionSheetItem Text can't be null or empty");
                }

                if (_tableItems.IsCentered)
                {
                    textView.Gravity = GravityFlags.Center;
                }

                if (!string.IsNullOrWhiteSpace(_tableItems[position].Icon))
                {
                    // The icon path is reduced to a lowercase file name and looked up as a
                    // drawable of the app package, then shown at the row's start. For example,
                    // "Images/Trash.png" becomes the drawable named "trash".
                    textView.SetCompoundDrawablesWithIntrinsicBounds(
                        ContextCompat.GetDrawable(_context,
                            _context.Resources.GetIdentifier(
                                Path.GetFileNameWithoutExtension(_tableItems[position].Icon).ToLower(), "drawable",
                                _context.PackageName)), null, null, null);
                }

                // Tapping a row runs the item. If it can execute, the sheet is dismissed first,
                // then the command executes.
                textView.Click += (sender, args) =>
                {
                    // Unlike the cached check used for colouring, this asks the command again at
                    // tap time.
                    if (_tableItems[position].CanExecute(_tableItems[position].Parameter))
                    {
                        _dismissBottomSheet();
                        _tableItems[position].Execute(_tableItems[position].Parameter);
                    }
                };

                AssignColors();

                return textView;

                void AssignColors()
                {
                    if (CanExecute())
                    {
                        textView.Enabled = true;
                        textView.SetTextColor(_tableItems[position].IsDestructive ? Color.Red : Color.Black);
                    }
                    else
                    {
                        textView.Enabled = false;
                        textView.SetTextColor(Color.Gray);
                    }
                }

                bool CanExecute()
                {
                    // Example: if row 2 is first rendered while its command cannot execute, false
                    // is cached. The row then stays grey and disabled on later renders even after
                    // the command becomes executable, while a tap is still checked live.
                    if (!_canExecuteResults.ContainsKey(position))
                    {
                        var canExecute = _tableItems[position].CanExecute(_tableItems[position].Parameter);
                        _canExecuteResults.Add(position, canExecute);

                        return canExecute;
                    }
                    else
                    {
                        return _canExecuteResults[position];
                    }
                }
            }
        }
    }
}
