using System.Threading.Tasks;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Core.Commands
{
    /// <summary>
    /// Command that wraps an action link action 
    /// </summary>
    public sealed class ActionCommand : AsyncCommand
    {
        /// <summary>
        /// Creates a new instance, without checking when it can be executed
        /// </summary>
        public ActionCommand(ActionLink link)
            : base(_ => ExecuteActionLinkAsync(link))
        { }

        /// <summary>
        /// Create a new instance with an 'CanExecute' implementation
        /// </summary>
        public ActionCommand(ActionLink link, System.Func<object, bool> canExecute)
            : base(_ => ExecuteActionLinkAsync(link), canExecute)
        { }

        /// <summary>
        /// The link is captured once at construction; the command parameter is ignored.
        /// </summary>
        private static Task ExecuteActionLinkAsync(ActionLink link)
        {
            return link.ExecuteAsync();
        }
    }
}
