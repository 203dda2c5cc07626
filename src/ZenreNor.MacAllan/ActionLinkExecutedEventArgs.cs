using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    ///     Provides data for the <see cref="ActionLinkEventDistributor.Executed" /> and
    ///     <see cref="ActionLinkEventDistributor.DelayedResultSet" /> event.
    /// </summary>
    internal sealed class ActionLinkExecutedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionLinkExecutedEventArgs"/> class.
        /// </summary>
        /// <param name="actionExecutionContext">The action execution context.</param>
        internal ActionLinkExecutedEventArgs(ActionExecutionContext actionExecutionContext)
        {
            // Stored as given; null is not rejected here.
            ActionExecutionContext = actionExecutionContext;
        }

        /// <summary>
        /// Gets the action execution context.
        /// </summary>
        /// <value>The action execution context.</value>
        public ActionExecutionContext ActionExecutionContext { get; }
    }
}
