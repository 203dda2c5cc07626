/*
 * Delivers Android activity results to managed handlers. Callers register an Action<T> and get
 * back an id. Each result goes only to the most recently registered handler that is still present,
 * cast to T, or null if the result is another type; with no handlers the result is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Activity.Result;
using Java.Lang;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    /// <summary>
    /// Activity result callback wrapper.
    /// </summary>
    public class ActivityResultCallback<T> : Java.Lang.Object, IActivityResultCallback where T : Java.Lang.Object
    {
        /// <summary>
        /// Next id to hand out: the first registration gets 0, the second 1, and so on.
        /// </summary>
        private int _counter = 0;
        
        void IActivityResultCallback.OnActivityResult(Java.Lang.Object result)
        {
            if (!_callbacks.Any())
            {
                return;
            }

            var callback = _callbacks.Last().callback;

            var value = result is T t ? t : (T) null;

            callback(value);
        }

        private List<(int registrationId, Action<T> callback)> _callbacks = new List<(int, Action<T>)>();

        public int RegisterCallback(Action<T> callback)
        {
            var current = _counter++;

            _callbacks.Add((current, callback));

            return current;
        }

        public void UnregisterCallback(int registrationId)
        {
            _callbacks.RemoveAll(item => item.registrationId == registrationId);
        }
    }
}
