using System;

namespace ZenreNor.MacAllan
{
    /// <summary>
    ///     Used by the <see cref="ActionLink" /> class to notify listeners of events.
    /// </summary>
    internal static class ActionLinkEventDistributor
    {
        /// <summary>
        ///     Occurs when a promise is executed.
        /// </summary>
        internal static event EventHandler<ActionLinkExecutedEventArgs> DelayedResultSet;

        /// <summary>
        ///     Occurs when checking if an actionlink can be executed initially starts.
        /// </summary>
        internal static event EventHandler CanExecuteStarted;

        /// <summary>
        ///     Occurs when checking if an actionlink can be executed finally completes.
        /// </summary>
        internal static event EventHandler CanExecuteEnded;

        /// <summary>
        ///     Fires the CanExecuteStarted event on all listeners.
        /// </summary>
        /// <param name="actionLink"> The action that fires the event </param>
        internal static void ActionLinkCanExecuteStarted(ActionLink actionLink) => CanExecuteStarted?.Invoke(actionLink, EventArgs.Empty);

        /// <summary>
        ///     Fires the CanExecuteEnded event on all listeners.
        /// </summary>
        /// <param name="actionLink"> The action that fires the event </param>
        internal static void ActionLinkCanExecuteEnded(ActionLink actionLink) => CanExecuteEnded?.Invoke(actionLink, EventArgs.Empty);

        /// <summary>
        ///     Fires the Executing event on all listeners.
        /// </summary>
        internal static void ActionLinkExecuting(ActionLink actionLink) => Executing?.Invoke(actionLink, EventArgs.Empty);

        /// <summary>
        /// Raised with the ActionLink as sender and empty event args.
        /// </summary>
        internal static event EventHandler Executing;

        /// <summary>
        ///     Fires the Executed event on all listeners.
        /// </summary>
        /// <param name="actionLink"> The action link. </param>
        /// <param name="actionExecutionContext"> The action execution context. </param>
        internal static void ActionLinkExecuted(ActionLink actionLink, ActionExecutionContext actionExecutionContext) => Executed?.Invoke(actionLink, new ActionLinkExecutedEventArgs(actionExecutionContext));

        /// <summary>
        /// Raised with the ActionLink as sender; the args carry the execution context.
        /// </summary>
        internal static event EventHandler<ActionLinkExecutedEventArgs> Executed;

        /// <summary>
        ///     Fires the DelayedResultSet event on all listeners.
        /// </summary>
        /// <param name="actionExecutionContextBase"> The action execution context base. </param>
        internal static void ActionLinkDelayedResultSet(ActionExecutionContext actionExecutionContextBase) => DelayedResultSet?.Invoke(actionExecutionContextBase.ActionLink, new ActionLinkExecutedEventArgs(actionExecutionContextBase));
    }
}
