using System;
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Contains all data an <see cref="ActionExecutor"/> needs to forward to a server to let it execute the associated action.
    /// </summary>
    public interface IActionExecutingContext
    {
        /// <summary>
        /// Gets whether to wait for the completion of the remote action execution.
        /// Default is <c>true</c>. If only a request procedure is required for the
        /// action, this value is set to <c>false</c>.
        /// </summary>
        bool WaitForCompletion { get; }

        /// <summary>
        /// Gets whether the action is preparing (or terminating) for execution.
        /// </summary>
        bool IsPreparingForExecution { get; }

        /// <summary>
        /// Gets or sets whether action processing is about to stop.
        /// This happens when during gathering of context results in <see cref="OkCancelActionResult"/> with either AskForInput or
        /// AskForChoice and user selected second choice.
        /// </summary>
        bool StopExecution { get; set; }

        /// <summary>
        /// Gets the action.
        /// </summary>
        MacAction Action { get; }

        /// <summary>
        /// Gets the collection of action parameter values.
        /// </summary>
        ActionLinkParameterCollection Parameters { get; }

        /// <summary>
        /// Gets the right click context object.
        /// </summary>
        object? ContextObject { get; }

        /// <summary>
        /// Gets the context provider associated this action.
        /// </summary>
        IContextProvider? LocalContext { get; }

        /// <summary>
        /// Gets the result type expected from the executing action to ultimately answer the current task.
        /// </summary>
        Type ExpectedResultType { get; }

        /// <summary>
        /// Gets or sets the result that is desired by current client. This value is updated from service call
        /// results. Processing is cascading for <see cref="OkCancelActionResult"/>, otherwise it is stopped.
        /// </summary>
        object? Result { get; set; }

        /// <summary>
        /// Gets the result callback, if provided.
        /// </summary>
        Delegate? ResultCallback { get; }

        /// <summary>
        /// The collection of context objects in the <see cref="ApplicationContext"/> at action creation time.
        /// </summary>
        IEnumerable<object> ApplicationContextAtCreation
        {
            // The collection is read from the ApplicationContext when the action is created, not
            // when it executes.
            get;
        }
    }
}
