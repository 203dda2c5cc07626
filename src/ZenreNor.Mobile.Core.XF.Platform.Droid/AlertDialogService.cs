/*
 * Shows one Android alert dialog at a time, held in a DialogFragment under the tag
 * "AlertDialogFragment". ShowAsync queues callers on a static semaphore and completes when the
 * dialog is dismissed. Show is the callback form, and Update and Dismiss act on the tagged
 * fragment if it exists. The private fragment builds the AlertDialog from a message or a list of
 * items, records which button or item was clicked, and passes that result to the dismiss callback.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using AndroidX.Fragment.App;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms.Platform.Android;
using UiDialog = Android.App.Dialog;
using Object = Java.Lang.Object;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    class AlertDialogService : IAlertDialogService
    {
        private readonly Context _context;
        private readonly FragmentManager _fragmentManager;
        /// <summary>
        /// Static, so the single permit is shared by every instance and only one dialog from
        /// ShowAsync is on screen app-wide; the dismiss callback passed by ShowAsync releases it.
        /// </summary>
        private static SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        public AlertDialogService(Context context)
        {
            _context = context;
            // The fragment manager is resolved once from the context, so every tag lookup below
            // searches the same manager.
            _fragmentManager = _context.GetFragmentManager();
        }

        public async Task<AlertDialogResult> ShowAsync(string title, object content, string accept, string cancel)
        {
            await _semaphore.WaitAsync();
            var taskCompletionSource = new TaskCompletionSource<AlertDialogResult>();
            try
            {
                // A dialog is already showing, possibly opened through Show, which bypasses the
                // semaphore. The call returns at once with empty text and the same flag a cancel
                // press gives, and releases the permit itself because no dismiss callback will.
                if (_fragmentManager.FindFragmentByTag("AlertDialogFragment") is AlertDialogFragment)
                {
                    _semaphore.Release();
                    return new AlertDialogResult(string.Empty, true);
                }
                // The permit stays held while the dialog is up and is released only from the
                // dismiss callback, so the next ShowAsync caller waits until this dialog closes.
                Show(title, content, accept, cancel, result =>
                {
                    taskCompletionSource.SetResult(result);
                    _semaphore.Release();
                });
            }
            catch
            {
                // Building or showing failed, for example because the content type is unsupported;
                // the permit is released so later callers are not left waiting.
                _semaphore.Release();
                throw;
            }
            // This await is outside the try, so a dialog that is showing normally releases the
            // permit through its callback rather than the catch.
            return await taskCompletionSource.Task;
        }

        public void Show(string title, object content, string accept, string cancel, Action<AlertDialogResult> dismissCallback)
        {
            // When a dialog is already showing, this call does nothing and its dismissCallback is
            // never invoked.
            if (_fragmentManager.FindFragmentByTag("AlertDialogFragment") is AlertDialogFragment existing)
            {
                return;
            }
             
            var dialog = new AlertDialogFragment(title, content, accept, cancel, _context, dismissCallback);
            dialog.Show(
                _fragmentManager,
                "AlertDialogFragment");

        }

        public void Update(string message)
        {
            if (_fragmentManager.FindFragmentByTag("AlertDialogFragment") is AlertDialogFragment existing)
            {
                existing.SetMessage(message);
            }
        }

        public void Dismiss()
        {
            if (_fragmentManager.FindFragmentByTag("AlertDialogFragment") is AlertDialogFragment existing)
            {
                existing.Dismiss();
            }
        }

        private class AlertDialogFragment : DialogFragment
        {
            /// <summary>
            /// Starts as the cancel result, so a dismissal without any click, such as the back key,
            /// reports cancel.
            /// </summary>
            private AlertDialogResult _result = new AlertDialogResult(string.Empty, true);
            private readonly Context _context;
            private readonly Android.App.AlertDialog _alertDialog;
            private readonly Action<AlertDialogResult> _dismissCallback;
            
            public AlertDialogFragment(string title, object content, string accept, string cancel, Context context, Action<AlertDialogResult> dismissCallback)
            {
                _context = context;
                _dismissCallback = dismissCallback;
                // Both buttons share OnButtonClick and are told apart by e.Which.
                var builder = new Android.App.AlertDialog.Builder(_context)
                .SetTitle(title)
                .SetPositiveButton(accept, OnButtonClick)
                .SetNegativeButton(cancel, OnButtonClick);

                // Content must be a string, shown as the message, or a string array, shown as
                // selectable items; anything else, including null, throws NotSupportedException.
                switch (content)
                {
                    case string m: 
                        builder.SetMessage(m);
                        break;

                    case string[] s: 
                        builder.SetItems(s, OnButtonClick);
                        break;
                        
                    default:
                        throw new NotSupportedException();
                }
                _alertDialog = builder.Create();
                // Touching outside no longer dismisses the dialog, but the back key still can,
                // which leaves the default result.
                _alertDialog.SetCanceledOnTouchOutside(false);
            }

            private void OnButtonClick(object? sender, DialogClickEventArgs e)
            {
                // Android reports buttons as negative constants and list items as their zero-based
                // index. Tapping the third item gives Which 2, which falls to the default branch
                // and reads item 2 from the adapter.
                switch (e.Which)
                {
                    case (int)DialogButtonType.Negative:
                        // The result text is the button's label; cancel is flagged true and accept
                        // false.
                        _result = new AlertDialogResult(_alertDialog.GetButton(e.Which)?.Text, true);
                        break;
                        
                    case (int)DialogButtonType.Positive:
                        _result = new AlertDialogResult(_alertDialog.GetButton(e.Which)?.Text, false);
                        break;
                        
                    default:
                        var value = _alertDialog.ListView?.Adapter?.GetItem(e.Which).ToString();
                        _result = new AlertDialogResult(value, false);
                        break;
                }
            }

            public void SetMessage(string message)
            {
                // A dialog showing a list keeps its items, and message updates are ignored.
                if (_alertDialog.ListView?.Adapter != null)
                {
                    return;
                }
                
                var activity = (Android.App.Activity)_context;
                // The context is cast to Activity so the change runs on the UI thread, so this
                // only works when the service was given an Activity.
                activity.RunOnUiThread(() => _alertDialog.SetMessage(message));
            }
            
            public override UiDialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
            {
                // Returns the dialog built in the constructor instead of creating a new one.
                return _alertDialog;
            }

            public override void OnDismiss(IDialogInterface dialog)
            {
                base.OnDismiss(dialog);
                try
                {
                    // Passes the last recorded result, so the clicked button or item wins over the
                    // default.
                    _dismissCallback?.Invoke(_result);
                }
                finally
                {
                    // The finally block disposes the fragment even if the callback throws.
                    Dispose();
                }
            }
        }
    }
}
