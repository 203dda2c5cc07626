using System;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// An action offered on an item (in a context menu, item action button or swipe list), with its text and an optional parameter.
    /// </summary>
    public class ItemAction
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        /// <summary>
        /// Creates a new item action.
        /// </summary>
        /// <param name="text">Text to display.</param>
        /// <param name="execute">Action to execute when touching it.</param>
        /// <param name="canExecute">Func to determine if the item is available; without it the item is always available.</param>
        /// <param name="parameter">Parameter passed to the action; without it the item the action is shown on is passed.</param>
        public ItemAction(string text, Action<object> execute, Predicate<object> canExecute = null, object parameter = null)
        {
            Text = text;
            _execute = execute;
            _canExecute = canExecute;
            Parameter = parameter;
        }

        /// <summary>
        /// Gets the text to display.
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// Gets the parameter passed to the action, or null to pass the item the action is shown on.
        /// </summary>
        public object Parameter { get; }

        /// <summary>
        /// Gets or sets the key of the icon, in the icon library.
        /// </summary>
        public string IconKey { get; set; }

        /// <summary>
        /// Gets the icon, or null when no <see cref="IconKey"/> is set.
        /// </summary>
        public ImageValue Icon => IconKey == null ? null : new ImageValue(new ImageKey(IconKey));

        /// <summary>
        /// Gets or sets whether the text (and icon) should be displayed in red.
        /// </summary>
        public bool IsDestructive { get; set; }

        /// <summary>
        /// Gets whether the action can be executed for the parameter.
        /// </summary>
        public virtual bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

        /// <summary>
        /// Executes the action for the parameter.
        /// </summary>
        public virtual void Execute(object parameter) => _execute?.Invoke(parameter);
    }
}
