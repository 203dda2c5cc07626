using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;

namespace ZenreNor.Mobile.Core.XF.Application
{
    /// <summary>
    /// Command that executes an action showing a view; a tap while the view is still being opened
    /// is ignored, so the view is not opened twice.
    /// </summary>
    internal sealed class ShowViewCommand : AsyncCommand
    {
        /// <summary>
        /// Creates the command for the given execution.
        /// </summary>
        public ShowViewCommand(Func<object, Task> executeAsync)
            : base(executeAsync)
        {
        }
    }
}
