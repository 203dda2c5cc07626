/*
 * Tracks whether the soft keyboard is shown and raises KeyboardIsShown or KeyboardIsHidden when
 * that state changes. The constructor registers the service as a global layout listener on the
 * activity's decor view, so OnGlobalLayout runs after each layout pass. Each pass asks the input
 * method manager whether a view is accepting text and compares the answer with the last announced
 * state.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using ZenreNor.Mobile.Core.Services.Interface;
using Java.Lang;
using Object = Java.Lang.Object;
using System;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal class KeyboardService : Object, IKeyboardService, ViewTreeObserver.IOnGlobalLayoutListener
    {
        #region Private Fields

        /// <summary>
        /// Last announced state, so each event fires once per change and not on every layout pass.
        /// </summary>
        private bool _isKeyboardShown;
        private InputMethodManager _inputMethodManager;
        private readonly Context _context;

        #endregion

        #region Constructor

        public KeyboardService(Context context)
        {
            _context = context;
            // The context must be an Activity; otherwise the cast in the Activity property throws
            // here.
            Activity.Window.DecorView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        #endregion
        #region Events
        public event KeyboardEventHandler? KeyboardIsShown;
        public event KeyboardEventHandler? KeyboardIsHidden;
        #endregion
        #region Private Methods

        private Android.App.Activity Activity => (Android.App.Activity)_context;

        #endregion

        #region Implementation

        public void OnGlobalLayout()
        {
            // A zero handle means the Java peer behind the cached manager is gone, so a fresh one
            // is fetched from the context.
            if (_inputMethodManager == null || _inputMethodManager.Handle == IntPtr.Zero)
            {
                _inputMethodManager = (InputMethodManager)_context.GetSystemService(Context.InputMethodService);
            }

            //Keyboard is currently showing but we haven't announced it yet
            if (_inputMethodManager.IsAcceptingText && _isKeyboardShown == false)
            {
                _isKeyboardShown = true;
                KeyboardIsShown?.Invoke(this, 0);
            }

            //Keyboard is currently hidden but we have announced it was showing previously
            else if (!_inputMethodManager.IsAcceptingText && _isKeyboardShown == true)
            {
                _isKeyboardShown = false;
                KeyboardIsHidden?.Invoke(this, 0);
            }
        }

        #endregion
    }
}
