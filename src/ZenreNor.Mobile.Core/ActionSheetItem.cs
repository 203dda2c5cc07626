using System;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// An entry in an action sheet, with an icon and an optional red destructive style.
    /// </summary>
    public class ActionSheetItem : ItemAction
    {
        /// <summary>
        /// Creates a new peritem for an options list, top or bottom.
        /// </summary>
        /// <param name="text">Text to display.</param>
        /// <param name="iconKey">Icon id.</param>
        /// <param name="execute">Action to execute when touching it.</param>
        /// <param name="isDestructive">Should the text be displayed in red?</param>
        /// <param name="parameter">Command parameter.</param>
        public ActionSheetItem(string text, string iconKey, Action<object> execute, bool isDestructive = false, object parameter = null)
            : this(text, iconKey, execute, null, isDestructive, parameter) { }

        /// <summary>
        /// Creates a new peritem for an options list, top or bottom.
        /// </summary>
        /// <param name="text">Text to display.</param>
        /// <param name="iconKey">Icon id.</param>
        /// <param name="execute">Action to execute when touching it.</param>
        /// <param name="canExecute">Func to determine if the item is available.</param>
        /// <param name="isDestructive">Should the text be displayed in red?</param>
        /// <param name="parameter">Command parameter.</param>
        public ActionSheetItem(string text, string iconKey, Action<object> execute, Predicate<object> canExecute, bool isDestructive = false, object parameter = null) : base(text, execute, canExecute, parameter)
        {
            // The base call has already run when this check throws.
            if (execute == null)
            {
                throw new ArgumentNullException(nameof(execute));
            }

            this.Icon = iconKey;
            this.IsDestructive = isDestructive;
        }

        public string Icon { get; }

        public bool IsDestructive { get; }
    }
}
