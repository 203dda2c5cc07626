/*
 * Provides the shared run-once state for form executers: subclasses supply DoExecuteAsync and
 * DoExecuteAllAsync, and the public Execute and ExecuteAllAsync wrap them, recording that a run
 * started and whether the subclass reported failure. Only Execute checks the guard and raises
 * Executed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.FormManager
{
    /// <summary>
    /// Represents a executer for this module
    /// </summary>
    public abstract class CompositeFormBaseExecuter : Notifier
    {
        #region fields

        private bool _isExecuted;
        private bool _hasExecuteFailed;
        #endregion

        #region public methods

        public bool IsExecuted {
            get { return _isExecuted; }

            private set { SetProperty(ref _isExecuted, value); }
        }

        public bool HasExecuteFailed {
            get { return _hasExecuteFailed; }

            private set { SetProperty(ref _hasExecuteFailed, value); }
        }

        protected abstract Task<bool> DoExecuteAsync();

        protected abstract Task<bool> DoExecuteAllAsync();

        public async void Execute()
        {
            // Execute runs at most once per instance; IsExecuted is set before the await, so a
            // second call made during the await also returns here.
            if(IsExecuted) {
                return;
            }

            IsExecuted = true;

            HasExecuteFailed = ! await DoExecuteAsync();

            Executed?.Invoke(this, new EventArgs());
        }

        public async Task ExecuteAllAsync()
        {
            IsExecuted = true;

            HasExecuteFailed = ! await DoExecuteAllAsync();
        }
        #endregion

        public event EventHandler Executed;
    }
}
