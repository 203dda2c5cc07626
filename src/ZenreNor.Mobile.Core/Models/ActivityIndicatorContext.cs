/*
 * Tracks whether work is running so a busy indicator can follow it: each wrapped task puts a token
 * in a concurrent bag while it is awaited and takes one out when it ends, and each change raises
 * PropertyChanged for all properties plus IsRunningChanged. A context built on a parent
 * ActivityIndicatorContext reports running when either has work and turns the parent's changes
 * into its own property notifications. Concealed hands out a nested context that awaits tasks with
 * the same cancellation handling but never touches the bag.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;

namespace ZenreNor.Mobile.Core.Models
{
    internal class ActivityIndicatorContext : Notifier, IActivityIndicatorContext
    {
        private readonly IActivityIndicatorContext _context;
        /// <summary>
        /// Only the count matters; the stored objects are interchangeable placeholders.
        /// </summary>
        private readonly ConcurrentBag<object> _activityBag = new ConcurrentBag<object>();

        public ActivityIndicatorContext() {}

        public ActivityIndicatorContext(IActivityIndicatorContext context) : this()
        {
            _context = context;

            if (_context is ActivityIndicatorContext activityContext)
            {
                activityContext.IsRunningChanged += (sender, args) => RaisePropertyChanged(string.Empty);
            }
        }

        #region IActivityIndicatorContext

        public event EventHandler IsRunningChanged;

        public bool IsRunning
        {
            get
            {
                // A null parent, or a parent of another type, counts as idle.
                if(!(_context is ActivityIndicatorContext activityContext))
                    return _activityBag.Any();

                return activityContext.IsRunning || _activityBag.Any();
            }
        }

        public async Task<bool> TaskWithIndicatorAsync(Task task, System.Threading.CancellationToken token)
        {
            AddObjectToActivityBag();
            try
            {
                // The second task is never started, so it finishes only when token is cancelled
                // and becomes Canceled; Unwrap then throws OperationCanceledException and the
                // method returns false. The original task is not stopped, only no longer awaited,
                // and its own non-cancellation exceptions still propagate.
                await Task.WhenAny(task, new Task(() => { }, token)).Unwrap();
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
            finally
            {
                // Runs on success, cancellation and error alike, so every added token is removed
                // and IsRunning cannot stay stuck at true.
                RemoveObjectFromActivityBag();
            }
        }

        public async Task<TResult> TaskWithIndicatorAsync<TResult>(Task<TResult> task, System.Threading.CancellationToken token)
        {
            AddObjectToActivityBag();
            try
            {                
                // On cancellation the caller gets default(TResult), which looks the same as a task
                // that really returned that value.
                return await Task.WhenAny(task, new Task<TResult>(() => default(TResult), token)).Unwrap();
            }
            catch (OperationCanceledException)
            {
                return default(TResult);
            }
            finally
            {
                RemoveObjectFromActivityBag();
            }
        }

        private void AddObjectToActivityBag()
        {
            _activityBag.Add(new object());
            OnTaskCollectionChanged();
        }

        private void RemoveObjectFromActivityBag()
        {
            // Any token will do; notifications go out only when one was actually removed.
            if(_activityBag.TryTake(out var _))
                OnTaskCollectionChanged();
        }

        private void OnTaskCollectionChanged()
        {
            // An empty property name tells bound listeners that all properties, IsRunning
            // included, may have changed.
            RaisePropertyChanged(string.Empty);
            IsRunningChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Runs work without the wrapped context's indicator. Because it is nested, it cannot be concealed a
        /// second time.
        /// </summary>
        class NoActivityIndicatorContext : IActivityIndicatorContext
        {
            private IActivityIndicatorContext _context;

            public NoActivityIndicatorContext(IActivityIndicatorContext context)
            {
                _context = context;
            }

            public async Task<bool> TaskWithIndicatorAsync(Task task, System.Threading.CancellationToken token)
            {
                try
                {
                    await Task.WhenAny(task, new Task(() => { }, token)).Unwrap();
                    return true;
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }

            public async Task<TResult> TaskWithIndicatorAsync<TResult>(Task<TResult> task, System.Threading.CancellationToken token)
            {
                try
                {
                    return await Task.WhenAny(task, new Task<TResult>(() => default(TResult), token)).Unwrap();
                }
                catch (OperationCanceledException)
                {
                    return default(TResult);
                }
            }

            public IActivityIndicatorContext Concealed()
            {
                throw new NotSupportedException();
            }
        }

        #region IActivityIndicatorContext

        IActivityIndicatorContext IActivityIndicatorContext.Concealed()
        {
            // The result runs the task without this context, so this context's indicator is
            // not used.
            return new NoActivityIndicatorContext(this);
        }

        #endregion
    }    
}
