using System;
using System.Windows.Input;

namespace ZenreNor.Mobile.Core.Commands
{
    /// <summary>
    /// A command that executes a delegate, optionally guarded by a 'CanExecute' delegate.
    /// </summary>
    public class Command : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        /// <summary>
        /// Creates a new <see cref="Command"/> that executes the given action; without 'CanExecute' it can always be executed.
        /// </summary>
        public Command(Action<object> execute, Func<object, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Occurs when the result of <see cref="CanExecute"/> may have changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets a value that indicates whether this instance can be executed for the specified parameter.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        /// <summary>
        /// Executes this instance for the specified parameter.
        /// </summary>
        public virtual void Execute(object parameter)
        {
            _execute?.Invoke(parameter);
        }

        /// <summary>
        /// Tells the bound views to query <see cref="CanExecute"/> again.
        /// </summary>
        public void InvalidateCanExecute()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
