using System.Windows.Input;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A group item of the floating action button that can be executed itself, and expanded to
    /// show its groups.
    /// </summary>
    public class ExecutableFloatingActionButtonGroupItem : FloatingActionButtonGroupItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutableFloatingActionButtonGroupItem"/> class.
        /// </summary>
        /// <param name="isGlobal">Whether the item is shared by all views.</param>
        public ExecutableFloatingActionButtonGroupItem(bool isGlobal) : base(isGlobal)
        {
        }

        /// <summary>
        /// Gets or sets the command that shows the groups of the item.
        /// </summary>
        public ICommand ExpandCommand { get; set; }
    }
}
