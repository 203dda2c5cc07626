using System;

namespace ZenreNor.MacAllan

{
    /// <summary>
    /// Used to log whenever a can execute check is performed
    /// </summary>
    internal sealed class ActionLinkCanExecuteLogger : IDisposable
    {
        /// <summary>
        /// Kept so the end event is raised for the same link as the start event.
        /// </summary>
        private readonly ActionLink _actionLink;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionLinkCanExecuteLogger"/> class.
        /// </summary>
        public ActionLinkCanExecuteLogger(ActionLink actionLink)
        {
            _actionLink = actionLink;
            // The start event fires on construction; wrap the check in a using block so Dispose
            // raises the end event even when the check throws.
            ActionLinkEventDistributor.ActionLinkCanExecuteStarted(actionLink);
        }
        public void Dispose()
        {
            // Each Dispose call raises the end event again, so dispose exactly once.
            ActionLinkEventDistributor.ActionLinkCanExecuteEnded(_actionLink);
        }
    }
}
