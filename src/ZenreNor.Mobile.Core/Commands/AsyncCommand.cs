using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Commands
{
    /// <summary>
    /// A command that can be awaited. If it is used to prevent concurrent execution,
    /// it will never execute concurrently. Executing a command while it is busy will return.
    /// </summary>
    public class AsyncCommand : Command
    {
        /// <summary>
        /// Volatile because CanExecute may read it on a different thread from the one that sets it.
        /// </summary>
        private volatile bool _isExecuting;
        private readonly Func<object, Task> _executeAsync;
        private readonly Func<object, bool> _canExecute;
        private readonly object _lock = new object();
        /// <summary>
        /// Starts as a completed task so the first Execute call is not rejected.
        /// </summary>
        private Task _executeTask = Task.FromResult(0);

        /// <summary>
        /// Create a new <see cref="AsyncCommand"/>, without setting a method for 'CanEvaluate',
        /// thus always returning a value that indicates the command can be executed.
        /// </summary>
        public AsyncCommand(Func<object, Task> executeAsync)
            : base(null)
        {
            _executeAsync = executeAsync;
        }

        /// <summary>
        /// Create a new <see cref="AsyncCommand"/>, setting a method for 'CanExecute'.
        /// </summary>
        public AsyncCommand(Func<object, Task> executeAsync, Func<object, bool> canExecute)
            : base(null)
        {
            _executeAsync = executeAsync;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Gets a value that indicates whether this instance can be executed for the specified parameter.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            // Returns false while a run is in progress, whatever the caller's predicate says.
            return !_isExecuting && (_canExecute == null || _canExecute(parameter));
        }

        /// <summary>
        /// Executes this instance for the specified parameter.
        /// </summary>
        public override async void Execute(object parameter)
        {
            lock (_lock)
            {
                // A call made while a run is pending is dropped, not queued.
                if (!_executeTask.IsCompleted)
                {
                    return;
                }

                _isExecuting = true;
                InvalidateCanExecute();
                // Assigned inside the lock so two concurrent calls cannot both start a run.
                try
                {
                    _executeTask = _executeAsync(parameter);
                }
                catch
                {
                    _isExecuting = false;
                    InvalidateCanExecute();
                    throw;
                }
            }

            try
            {
                // async void: an exception from the action is rethrown here, and the finally block
                // still resets the busy state first.
                await _executeTask;
            }
            finally
            {
                _isExecuting = false;
                InvalidateCanExecute();
            }
        }
    }
}
