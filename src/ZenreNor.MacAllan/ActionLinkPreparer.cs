using System;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Implements how an action link is prepared for its execution.
    /// </summary>
    /// <typeparam name="TActionExecutionContext">The type of execution context used for the action link.</typeparam>
    internal abstract class ActionLinkPreparer<TActionExecutionContext>
        where TActionExecutionContext : ActionExecutionContext
    {
        /// <summary>
        /// Creates the <see cref="ParametersPreparerArgs"/> that are used to check if the action can execute.
        /// </summary>
        public abstract ParametersPreparerArgs CreateCanExecuteArgs(ActionExecutionContext actionExecutionContext);

        /// <summary>
        /// Creates the <see cref="ParametersPreparerArgs"/> that are used to execute the action.
        /// </summary>
        public abstract ParametersPreparerArgs CreateExecuteArgs(ActionLink actionLink, Boolean beforeExecutePrepare);

        /// <summary>
        /// Calls the CreateExecuteArgs and uses the <see cref="ActionPreparer"/> from the Action in the ActionLink to prepare the Action.
        /// </summary>
        protected Boolean PrepareActionLink(ActionLink actionLink, Boolean beforeExecutePrepare)
        {
            // The preparer works on the link it is given; Prepare passes a clone so the caller's
            // link stays unchanged.
            ParametersPreparerArgs prepareArgs = CreateExecuteArgs(actionLink, beforeExecutePrepare);
            return GetParametersPreparer(actionLink).PrepareAction(prepareArgs);
        }

        protected Task<Boolean> PrepareActionLinkAsync(ActionLink actionLink, Boolean beforeExecutePrepare)
        {
            ParametersPreparerArgs prepareArgs = CreateExecuteArgs(actionLink, beforeExecutePrepare);
            return GetParametersPreparer(actionLink).PrepareActionAsync(prepareArgs);
        }

        /// <summary>
        /// Calls the CanPrepareAction method of the <see cref="ActionPreparer"/> of the action in actionExecutionContext.
        /// </summary>
        public CanInfo CanPrepareActionExecutionContext(TActionExecutionContext actionExecutionContext)
        {
            ParametersPreparerArgs prepareArgs = CreateCanExecuteArgs(actionExecutionContext);
            return GetParametersPreparer(actionExecutionContext.ActionLink).CanPrepareAction(prepareArgs);
        }

        public Boolean PrepareActionExecutionContext(TActionExecutionContext actionExecutionContext)
        {
            // Uses the can-execute arguments, not the execute arguments, even though it does the
            // actual preparation.
            ParametersPreparerArgs prepareArgs = CreateCanExecuteArgs(actionExecutionContext);
            return GetParametersPreparer(actionExecutionContext.ActionLink).PrepareAction(prepareArgs);
        }

        public ActionLink Prepare(ActionLink actionLink, Boolean beforeExecutePrepare)
        {
            // A prepared link is returned as is, so preparing twice neither clones again nor runs
            // the preparer twice.
            if (actionLink.IsPrepared)
            {
                return actionLink;
            }

            // A null result means the preparer declined, and callers must handle null.
            ActionLink preparedClonedActionLink = InternalPrepare(actionLink, beforeExecutePrepare);

            if (preparedClonedActionLink != null)
            {
                // The clone is made with a null argument, so the creator info is copied over here
                // by hand.
                preparedClonedActionLink.CreatorInfo = actionLink.CreatorInfo;
            }

            return preparedClonedActionLink;
        }

        public async Task<ActionLink> PrepareAsync(ActionLink actionLink, Boolean isPrepareForExecution)
        {
            if (actionLink.IsPrepared)
            {
                return actionLink;
            }

            ActionLink preparedActionLink = await InternalPrepareAsync(actionLink, isPrepareForExecution);

            if (preparedActionLink != null)
            {
                preparedActionLink.CreatorInfo = actionLink.CreatorInfo;
            }

            return preparedActionLink;
        }

        private ActionLink InternalPrepare(ActionLink actionLink, Boolean beforeExecutePrepare)
        {
            // Cloned so a failed or partial preparation never changes the caller's link.
            ActionLink clonedActionLink = actionLink.Clone(null);

            if (!PrepareActionLink(clonedActionLink, beforeExecutePrepare))
            {
                return null;
            }

            // Set only after success, so a link marked as prepared has always passed the preparer.
            clonedActionLink.IsPrepared = true;
            return clonedActionLink;
        }

        private async Task<ActionLink> InternalPrepareAsync(ActionLink actionLink, Boolean beforeExecutePrepare)
        {
            ActionLink clonedActionLink = actionLink.Clone(null);

            if (!await PrepareActionLinkAsync(clonedActionLink, beforeExecutePrepare))
            {
                return null;
            }

            clonedActionLink.IsPrepared = true;
            return clonedActionLink;
        }

        internal static ActionPreparer GetParametersPreparer(ActionLink actionLink)
        {
            // An action without its own preparer falls back to the engine-wide default.
            return actionLink.Action.CustomPreparer ?? MacAllanEngine.DefaultActionPreparer;
        }
    }
}
