/*
 * Raises an executing event when created and an executed event when disposed for one action link,
 * so it is used around an execution with using. A per-thread set of URIs lets one execution
 * suppress both events for the next logger on that thread with the same URI. That later logger
 * removes the URI when constructed, so only one occurrence is skipped. If the blocker is disposed
 * first, it removes the URI itself, so the block lasts only while the blocker is alive.
 */
using System;
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
    internal sealed class ActionLinkExecutionLogger : IDisposable
    {
        /// <summary>
        /// A ThreadStatic field starts null on every thread, so the constructor creates the set
        /// lazily.
        /// </summary>
        [ThreadStatic]
        private static HashSet<String> _blockedActionUris;

        private readonly ActionLink _actionLink;
        private readonly Boolean _logExecution = true;
        private Boolean _blockedNextActionOccurrence;

        #region -- Construction --

        public ActionLinkExecutionLogger(ActionExecutionContext actionExecutionContext)
            : this(actionExecutionContext.ActionLink)
        {
            ActionExecutionContext = actionExecutionContext;
        }

        public ActionLinkExecutionLogger(ActionLink actionLink)
        {
            if (_blockedActionUris == null)
            {
                _blockedActionUris = new HashSet<String>();
            }

            _actionLink = actionLink;

            if (_blockedActionUris.Contains(_actionLink.Uri))
            {
                _blockedActionUris.Remove(_actionLink.Uri);
                // Also skips the executed event in Dispose, so both events are suppressed
                // together.
                _logExecution = false;
            }
            else
            {
                ActionLinkEventDistributor.ActionLinkExecuting(actionLink);
            }
        }

        #endregion -- Construction --

        #region -- Logging --

        internal ActionExecutionContext ActionExecutionContext { get; }

        public void Dispose()
        {
            if (_blockedNextActionOccurrence && _blockedActionUris.Contains(_actionLink.Uri))
            {
                _blockedActionUris.Remove(_actionLink.Uri);
            }

            if (_logExecution)
            {
                ActionLinkEventDistributor.ActionLinkExecuted(_actionLink, ActionExecutionContext);
            }
        }

        internal void BlockLoggingForNextActionWithSameUri()
        {
            _blockedActionUris.Add(_actionLink.Uri);
            _blockedNextActionOccurrence = true;
        }

        #endregion -- Logging --
    }
}
