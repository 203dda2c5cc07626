/*
 * Decides whether an action link may run and then runs it, with matching synchronous and
 * asynchronous paths. A can-check clones the link's parameters into a fresh execution context,
 * asks the preparer whether it can prepare that context, prepares it, and then runs the action's
 * can-filters; when the context is marked stable, the answer is cached on the action. Execution
 * runs the check, prepares the link, checks again, builds a context, runs before-filters, invokes
 * the action, runs after-filters, and turns the returned action result into a typed value, with
 * after-result filters and the result callback last. Every filter shares one context, and setting
 * StopExecution on it ends the current stage, which then yields default or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ZenreNor.MacAllan.Properties;
using EnumerableExtension = System.Linq.Enumerable;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Generic over the context type the engine builds for this executer. Every context from
    /// MacAllanEngine is cast to TActionExecutionContext, so the engine must produce that type for
    /// links handled here, or the cast throws InvalidCastException.
    /// </summary>
    internal abstract class ActionLinkExecuter<TActionExecutionContext> : ActionLinkExecuter where TActionExecutionContext : ActionExecutionContext
    {
        #region Constants

        /// <summary>
        /// Binding flags for reflectively calling a public instance Execute or ExecuteAsync on
        /// action results whose type does not match the requested TResult directly.
        /// </summary>
        private const BindingFlags ActionExecuteBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod;

        #endregion

        #region Fields

        /// <summary>
        /// All context and link preparation goes through this preparer: the can-prepare check,
        /// preparing a context in place, and producing a prepared link.
        /// </summary>
        private readonly ActionLinkPreparer<TActionExecutionContext> _actionLinkPreparer;

        #endregion

        #region Constructors

        internal ActionLinkExecuter(ActionLinkPreparer<TActionExecutionContext> actionLinkPreparer)
        {
            // Failing here with ArgumentNullException lets every later method use the preparer
            // without its own null check.
            _actionLinkPreparer = actionLinkPreparer ?? throw new ArgumentNullException(nameof(actionLinkPreparer));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes a new parameter bound to the link, its action parameter and the list being built,
        /// then copies state from the source with CloneFrom. Because the clone is a separate
        /// object, preparation during a can-check works on the copy and not on the link's own
        /// parameter instance.
        /// </summary>
        private static ActionLinkParameter CreateActionLinkParameterClone(ActionLink actionLink, ActionParameter actionParameter, List<ActionLinkParameter> actionLinkParameters, ActionLinkParameter sourceActionLinkParameter)
        {
            var result = new ActionLinkParameter(actionLink, actionLinkParameters, actionParameter);
            result.CloneFrom(sourceActionLinkParameter);
            return result;
        }

        /// <summary>
        /// The engine decides the concrete context, and the cast narrows it to this executer's
        /// context type.
        /// </summary>
        private static TActionExecutionContext CreateActionExecutionContext(ActionLink actionLink, ActionExecutionContextArgs args)
        {
            return (TActionExecutionContext)MacAllanEngine.CreateActionExecutionContext(actionLink, args);
        }

        /// <summary>
        /// Context used only for can-checks. It is built from cloned parameters and always keeps
        /// the link's own WaitForCompletion. The flag tells filters and the preparer whether the
        /// check precedes a real execution.
        /// </summary>
        private static TActionExecutionContext PrepareActionExecutionContext(ActionLink actionLink, bool isPreparingForExecution)
        {
            ActionLinkParameterCollection clonedActionLinkParameters = CloneParameters(actionLink);

            TActionExecutionContext actionExecutionContext = CreateActionExecutionContext(actionLink, CreateExecutionArguments(actionLink, actionLink.WaitForCompletion, clonedActionLinkParameters));
            actionExecutionContext.IsPreparingForExecution = isPreparingForExecution;

            return actionExecutionContext;
        }

        /// <summary>
        /// Synchronous can-check that reports a reason instead of throwing. The default of true
        /// marks the check as part of execution; CanExecute passes false.
        /// </summary>
        internal override CanInfo CanExecuteInfo(ActionLink actionLink, bool isPreparingForExecution = true)
        {
            TActionExecutionContext actionExecutionContext = PrepareActionExecutionContext(actionLink, isPreparingForExecution);

            return CanExecuteAction(actionExecutionContext);
        }

        /// <summary>
        /// Asynchronous form of CanExecuteInfo; it builds the context the same way and awaits the
        /// async filters.
        /// </summary>
        internal override Task<CanInfo> CanExecuteInfoAsync(ActionLink actionLink, bool isPreparingForExecution = true)
        {
            TActionExecutionContext actionExecutionContext = PrepareActionExecutionContext(actionLink, isPreparingForExecution);

            return CanExecuteActionAsync(actionExecutionContext);
        }

        /// <summary>
        /// An action that declares no parameters gets the shared Empty collection and no
        /// allocation. Otherwise the list is sized from the action's parameter count, while the
        /// clones themselves come from the link's parameters, one per link parameter, in order.
        /// </summary>
        private static ActionLinkParameterCollection CloneParameters(ActionLink actionLink)
        {
            int parameterCount = actionLink.Action.Parameters.Count;

            if (parameterCount == 0)
            {
                return ActionLinkParameterCollection.Empty;
            }

            var actionLinkParameters = new List<ActionLinkParameter>(parameterCount);

            foreach (ActionLinkParameter sourceActionLinkParameter in actionLink.Parameters)
            {
                ActionLinkParameter actionLinkParameter = CreateActionLinkParameterClone(actionLink, sourceActionLinkParameter.ActionParameter, actionLinkParameters, sourceActionLinkParameter);
                actionLinkParameters.Add(actionLinkParameter);
            }

            return new ActionLinkParameterCollection(actionLinkParameters);
        }

        /// <summary>
        /// Cache-aware can-check. For a stable context it returns a stored answer when one exists;
        /// otherwise it computes the answer and stores it, so later checks on the same action or
        /// parameter object skip the filters.
        /// </summary>
        private CanInfo CanExecuteAction(TActionExecutionContext actionExecutionContext)
        {
            bool stableCanExecute = actionExecutionContext.StableCanExecute;
            if (stableCanExecute && TryGetStableCanExecuteInfo(actionExecutionContext, out CanInfo stableCanInfo))
            {
                return stableCanInfo;
            }

            var canInfo = InternalCanExecuteAction(actionExecutionContext);

            // Only stable contexts write to the cache; unstable answers are recomputed on every
            // call.
            if (stableCanExecute)
            {
                TryStoreStableCanExecuteInfo(actionExecutionContext, canInfo);
            }

            return canInfo;
        }

        /// <summary>
        /// Asynchronous twin of CanExecuteAction, with the same cache read before and cache write
        /// after the awaited check.
        /// </summary>
        private async Task<CanInfo> CanExecuteActionAsync(TActionExecutionContext actionExecutionContext)
        {
            bool stableCanExecute = actionExecutionContext.StableCanExecute;
            if (stableCanExecute && TryGetStableCanExecuteInfo(actionExecutionContext, out CanInfo stableCanInfo))
            {
                return stableCanInfo;
            }

            var canInfo = await InternalCanExecuteActionAsync(actionExecutionContext);

            if (stableCanExecute)
            {
                TryStoreStableCanExecuteInfo(actionExecutionContext, canInfo);
            }

            return canInfo;
        }

        /// <summary>
        /// With no stable parameter, the answer goes into the action's single CachedCanExecuteInfo
        /// slot. With a stable parameter that has a value, it is keyed by the value's object id,
        /// and the first stored answer for an id is kept. A stable parameter with no value stores
        /// nothing.
        /// </summary>
        private static void TryStoreStableCanExecuteInfo(TActionExecutionContext actionExecutionContext, CanInfo canInfo)
        {
            ActionLinkParameter stableParameter = actionExecutionContext.StableParameter;
            if (stableParameter == null)
            {
                actionExecutionContext.Action.CachedCanExecuteInfo = canInfo;
            }
            else if (stableParameter.HasValue)
            {
                string valueObjectId = ActionHelper.DetermineParameterValueObjectId(stableParameter);
                if (!actionExecutionContext.Action.CachedCanExecuteInfoPerObjectId.ContainsKey(valueObjectId))
                {
                    actionExecutionContext.Action.CachedCanExecuteInfoPerObjectId.Add(valueObjectId, canInfo);
                }
            }
        }

        /// <summary>
        /// Reads the cache the same way TryStoreStableCanExecuteInfo writes it. On a miss it
        /// returns false with a placeholder refusal that callers ignore, because they branch on the
        /// return value.
        /// </summary>
        private static bool TryGetStableCanExecuteInfo(TActionExecutionContext actionExecutionContext, out CanInfo canInfo)
        {
            MacAction action = actionExecutionContext.Action;
            ActionLinkParameter stableParameter = actionExecutionContext.StableParameter;

            if (stableParameter == null)
            {
                if (action.CachedCanExecuteInfo is CanInfo cached)
                {
                    canInfo = cached;
                    return true;
                }
            }
            else if (stableParameter.HasValue)
            {
                string valueObjectId = ActionHelper.DetermineParameterValueObjectId(stableParameter);
                if (action.CachedCanExecuteInfoPerObjectId.ContainsKey(valueObjectId))
                {
                    canInfo = action.CachedCanExecuteInfoPerObjectId[valueObjectId];
                    return true;
                }
            }

            canInfo = new CanInfo(false, string.Empty);
            return false;
        }

        /// <summary>
        /// A conclusive answer from the checks that need no filters is returned as is; a null
        /// answer means the sync can-filters decide.
        /// </summary>
        private CanInfo InternalCanExecuteAction(TActionExecutionContext actionExecutionContext)
        {
            CanInfo? canInfo = DetermineCanInfoWithoutFilters(actionExecutionContext);
            if (canInfo != null)
            {
                return canInfo.Value;
            }

            return CanActivateFilters(actionExecutionContext);
        }

        /// <summary>
        /// Async counterpart of InternalCanExecuteAction: a conclusive pre-filter answer is wrapped
        /// in a completed task, and otherwise both async and sync filters run.
        /// </summary>
        private Task<CanInfo> InternalCanExecuteActionAsync(TActionExecutionContext actionExecutionContext)
        {
            CanInfo? canInfo = DetermineCanInfoWithoutFilters(actionExecutionContext);
            if (canInfo != null)
            {
                return Task.FromResult(canInfo.Value);
            }

            return CanActivateFiltersAsync(actionExecutionContext);
        }

        /// <summary>
        /// The order matters here. The disabled check comes first and is bypassed by
        /// SkipCanFilters. Then the preparer must agree before the context is prepared and its
        /// parameters validated. The stable cache is read again after preparation, because the
        /// per-object lookup depends on the stable parameter having a value. Null is returned only
        /// when the filters still have to run.
        /// </summary>
        private CanInfo? DetermineCanInfoWithoutFilters(TActionExecutionContext actionExecutionContext)
        {
            if (!actionExecutionContext.SkipCanFilters && !actionExecutionContext.Action.IsEnabled)
            {
                return new CanInfo(false, Resources.MacAllan_CannotExecuteAction_Disabled);
            }

            CanInfo prepareActionExecutionContext = _actionLinkPreparer.CanPrepareActionExecutionContext(actionExecutionContext);
            if (!prepareActionExecutionContext.Can)
            {
                return prepareActionExecutionContext;
            }

            // ..and also prepare it
            _actionLinkPreparer.PrepareActionExecutionContext(actionExecutionContext);

            // An invalid parameter value is reported as an exception, not as a negative CanInfo.
            // CanExecute and CanExecuteAsync wrap it into an ActionException.
            actionExecutionContext.Parameters.ThrowIfContainsInvalidValue();

            if (actionExecutionContext.StableCanExecute && TryGetStableCanExecuteInfo(actionExecutionContext, out CanInfo stableCanInfo))
            {
                return stableCanInfo;
            }

            // Skipping filters still needed the preparation above; only the filter loop is
            // bypassed.
            if (actionExecutionContext.SkipCanFilters)
            {
                return CanInfo.Yes;
            }

            return null;
        }

        /// <summary>
        /// The sync path cannot await async can-filters, so an action that has any of them is
        /// rejected instead of having those filters silently skipped.
        /// </summary>
        private static CanInfo CanActivateFilters(TActionExecutionContext actionExecutionContext)
        {
            if (EnumerableExtension.Any(actionExecutionContext.Action.AsyncCanActionFilters))
            {
                throw new ActionException(actionExecutionContext.Action.Uri, "Actions with async canexecutes cannot be called synchronous");
            }

            return InternalCanActivateFilters(actionExecutionContext);
        }

        /// <summary>
        /// Async filters run first, in list order, and the first refusal is returned without
        /// running the rest. If all agree, the sync filters run next.
        /// </summary>
        private static async Task<CanInfo> CanActivateFiltersAsync(TActionExecutionContext actionExecutionContext)
        {
            List<IAsyncCanActionFilter> asyncCanActionFilters = actionExecutionContext.Action.AsyncCanActionFilters;

            foreach (IAsyncCanActionFilter filter in asyncCanActionFilters)
            {
                CanInfo canInfo = await filter.CanActivateAsync(actionExecutionContext);
                if (!canInfo.Can)
                {
                    return canInfo;
                }
            }

            return InternalCanActivateFilters(actionExecutionContext);
        }

        /// <summary>
        /// The first filter that refuses ends the loop, and its CanInfo, with its reason, becomes
        /// the answer. An empty filter list yields CanInfo.Yes.
        /// </summary>
        private static CanInfo InternalCanActivateFilters(TActionExecutionContext actionExecutionContext)
        {
            List<ICanActionFilter> canActionFilters = actionExecutionContext.Action.CanActionFilters;

            foreach (ICanActionFilter filter in canActionFilters)
            {
                CanInfo canInfo = filter.CanActivate(actionExecutionContext);
                if (!canInfo.Can)
                {
                    return canInfo;
                }
            }

            return CanInfo.Yes;
        }

        /// <summary>
        /// Answers that need no context. After a check has thrown for this link, later checks
        /// refuse at once with a fixed reason instead of rerunning. Actions with LateCanExecute
        /// report Yes here, and their real check happens when execution calls
        /// AfterCanExecuteActionLink.
        /// </summary>
        private static CanInfo? SilentCanExecute(ActionLink actionLink)
        {
            MacAction action = actionLink.Action;

            if (actionLink.CanExecuteHasThrownError)
            {
                return new CanInfo(false, "CanExecuteHasThrownError");
            }

            if (action.LateCanExecute)
            {
                return CanInfo.Yes;
            }

            return null;
        }

        /// <summary>
        /// Entry point for callers that only ask whether the link can run. It passes false because
        /// no execution follows. The result is stored in the action's single cached slot whether or
        /// not the context is stable. Any exception sets CanExecuteHasThrownError, so later calls
        /// short-circuit in SilentCanExecute, and is rethrown as an ActionException that carries
        /// the link's Uri and creator info.
        /// </summary>
        internal override CanInfo CanExecute(ActionLink actionLink)
        {
            CanInfo? silentCanInfo = SilentCanExecute(actionLink);
            if (silentCanInfo != null)
            {
                return silentCanInfo.Value;
            }

            using (new ActionLinkCanExecuteLogger(actionLink))
            {
                try
                {
                    CanInfo result = CanExecuteInfo(actionLink, false);
                    actionLink.Action.CachedCanExecuteInfo = result;

                    return result;
                }
                catch (Exception ex)
                {
                    actionLink.CanExecuteHasThrownError = true;
                    throw new ActionException(actionLink.Uri, string.Format(CultureInfo.CurrentCulture, Resources.MacAllan_CannotExecuteAction_Throw, ex.Message), ex, actionLink.CreatorInfo);
                }
            }
        }

        /// <summary>
        /// Async form of CanExecute with the same short-circuit, caching and error latch.
        /// </summary>
        internal override async Task<CanInfo> CanExecuteAsync(ActionLink actionLink)
        {
            CanInfo? silentCanInfo = SilentCanExecute(actionLink);
            if (silentCanInfo != null)
            {
                return silentCanInfo.Value;
            }

            using (new ActionLinkCanExecuteLogger(actionLink))
            {
                try
                {
                    CanInfo result = await CanExecuteInfoAsync(actionLink, false);
                    actionLink.Action.CachedCanExecuteInfo = result;

                    return result;
                }
                catch (Exception ex)
                {
                    actionLink.CanExecuteHasThrownError = true;
                    throw new ActionException(actionLink.Uri, string.Format(CultureInfo.CurrentCulture, Resources.MacAllan_CannotExecuteAction_Throw, ex.Message), ex, actionLink.CreatorInfo);
                }
            }
        }

        /// <summary>
        /// Hook for refusals of LateCanExecute actions. The base does nothing, so in this class
        /// such a refusal is returned without any notice.
        /// </summary>
        protected virtual void HandleLateCanExecuteWarning(string tiltle, string message)
        {
        }

        /// <summary>
        /// Can-check used on the execution path. It uses a fresh context built from cloned
        /// parameters, and AfterCanExecuteActionLink turns a refusal into either a warning or an
        /// exception.
        /// </summary>
        private CanInfo CanExecuteActionLink(ActionLink actionLink)
        {
            TActionExecutionContext actionExecutionContext = PrepareActionExecutionContext(actionLink, false);
            CanInfo canExecute = CanExecuteAction(actionExecutionContext);

            return AfterCanExecuteActionLink(actionLink, canExecute);
        }

        private async Task<CanInfo> CanExecuteActionLinkAsync(ActionLink actionLink)
        {
            TActionExecutionContext actionExecutionContext = PrepareActionExecutionContext(actionLink, false);
            CanInfo canExecute = await CanExecuteActionAsync(actionExecutionContext);

            return AfterCanExecuteActionLink(actionLink, canExecute);
        }

        /// <summary>
        /// Allowed answers pass through unchanged. For a refusal, the message names the action by
        /// its Text when the action has its text attribute set, and by its Uri otherwise.
        /// </summary>
        private CanInfo AfterCanExecuteActionLink(ActionLink actionLink, CanInfo canInfo)
        {
            if (!canInfo.Can)
            {
                string actionDescription = actionLink.Action.TextAttributeSet ? actionLink.Text : actionLink.Uri;
                string message = string.Format(CultureInfo.CurrentCulture, Resources.MacAllan_CannotExecuteAction_Reason, canInfo.Reason, actionDescription);
                // LateCanExecute actions only warn and return the refusal, so execution stops
                // quietly. With an empty reason, the generic message replaces the formatted one.
                if (actionLink.Action.LateCanExecute)
                {
                    if (string.IsNullOrEmpty(canInfo.Reason))
                    {
                        message = Resources.MacAllan_CannotExecuteAction_Message;
                    }

                    HandleLateCanExecuteWarning(Resources.MacAllan_CannotExecuteAction_Title, message);
                    return canInfo;
                }

                // Other actions report the refusal through ActionHelper.ThrowMessageException,
                // with an ActionUnableToExecuteException that carries the reason and the link's
                // creator info.
                var exception = new ActionUnableToExecuteException(actionLink.Uri, canInfo.Reason, null, actionLink.CreatorInfo);
                ActionHelper.ThrowMessageException(message, exception);
            }

            return canInfo;
        }

        internal override ActionLink Prepare(ActionLink actionLink, bool beforeExecutePrepare)
            => _actionLinkPreparer.Prepare(actionLink, beforeExecutePrepare);

        internal override Task<ActionLink> PrepareAsync(ActionLink actionLink, bool beforeExecutePrepare)
            => _actionLinkPreparer.PrepareAsync(actionLink, beforeExecutePrepare);

        /// <summary>
        /// Runs the execution-time check first. A link that is already prepared is returned as is.
        /// Otherwise the preparer builds a prepared link, which takes the original CreatorInfo so
        /// that later errors point to the original creator. A null from the preparer becomes a
        /// refusal with an empty reason.
        /// </summary>
        private CanInfo TryPrepare(ActionLink actionLinkToPrepare, out ActionLink preparedActionLink)
        {
            CanInfo canInfo = CanExecuteActionLink(actionLinkToPrepare);
            if (!canInfo.Can)
            {
                preparedActionLink = null;

                return canInfo;
            }

            if (actionLinkToPrepare.IsPrepared)
            {
                preparedActionLink = actionLinkToPrepare;
                return CanInfo.Yes;
            }

            // The action possibly needs to be prepared first
            preparedActionLink = _actionLinkPreparer.Prepare(actionLinkToPrepare, true);
            if (preparedActionLink != null)
            {
                preparedActionLink.CreatorInfo = actionLinkToPrepare.CreatorInfo;
                return CanInfo.Yes;
            }

            return new CanInfo(false, string.Empty);
        }

        /// <summary>
        /// Returns a tuple because async methods cannot have out parameters. The logic is the same
        /// as TryPrepare.
        /// </summary>
        private async Task<(CanInfo, ActionLink)> TryPrepareAsync(ActionLink actionLinkToPrepare)
        {
            CanInfo canInfo = await CanExecuteActionLinkAsync(actionLinkToPrepare);
            if (!canInfo.Can)
            {
                return (canInfo, null);
            }

            if (actionLinkToPrepare.IsPrepared)
            {
                return (CanInfo.Yes, actionLinkToPrepare);
            }

            // The action possibly needs to be prepared first
            ActionLink preparedActionLink = await _actionLinkPreparer.PrepareAsync(actionLinkToPrepare, true);
            if (preparedActionLink != null)
            {
                preparedActionLink.CreatorInfo = actionLinkToPrepare.CreatorInfo;
                return (CanInfo.Yes, preparedActionLink);
            }

            return (new CanInfo(false, string.Empty), null);
        }

        /// <summary>
        /// Context for real execution, built from the link's own parameters, not clones. Expecting
        /// a result forces waiting. For example, Execute&lt;VoidResult&gt; on a link with
        /// WaitForCompletion false keeps false, while Execute&lt;int&gt; on the same link passes
        /// true.
        /// </summary>
        private static TActionExecutionContext PrepareActionExecutionContext<TResult>(ActionLink actionLink)
        {
            bool waitForCompletion = actionLink.WaitForCompletion || typeof(TResult) != typeof(VoidResult);
            ActionExecutionContextArgs executionContextArgs = CreateExecutionArguments(actionLink, waitForCompletion);

            return CreateActionExecutionContext(actionLink, executionContextArgs);
        }

        /// <summary>
        /// Called with the prepared link. Because it is a different object, the check runs again on
        /// it. A refusal or an active singleton returns default, and only the actual run is inside
        /// the execution logger scope.
        /// </summary>
        private TResult PreparedExecute<TResult>(ActionLink actionLink)
        {
            if (!CanExecuteActionLink(actionLink).Can)
            {
                return default;
            }

            TActionExecutionContext actionExecutionContext = PrepareActionExecutionContext<TResult>(actionLink);

            if (FindActiveSingleton(actionExecutionContext))
            {
                return default;
            }

            using (ActionLinkExecutionLogger _ = new ActionLinkExecutionLogger(actionExecutionContext))
            {
                return Execute<TResult>(actionExecutionContext);
            }
        }

        /// <summary>
        /// Every early exit still invokes the link's result callback with default, so a caller that
        /// waits on the callback always gets a call.
        /// </summary>
        private async Task<TResult> PreparedExecuteAsync<TResult>(ActionLink actionLink)
        {
            CanInfo canExecute = await CanExecuteActionLinkAsync(actionLink);
            if (!canExecute.Can)
            {
                return InvokeResultCallback<TResult>(actionLink.ResultCallback, default);
            }

            TActionExecutionContext actionExecutionContext = PrepareActionExecutionContext<TResult>(actionLink);

            if (FindActiveSingleton(actionExecutionContext))
            {
                return InvokeResultCallback<TResult>(actionLink.ResultCallback, default);
            }

            using (new ActionLinkExecutionLogger(actionExecutionContext))
            {
                return await ExecuteAsync<TResult>(actionExecutionContext);
            }
        }

        internal override TResult Execute<TResult>(ActionLink actionLink)
            => ExecuteInternal<TResult>(actionLink);

        internal override Task<TResult> ExecuteAsync<TResult>(ActionLink actionLink)
            => ExecuteInternalAsync<TResult>(actionLink);

        /// <summary>
        /// Pipeline entry: TryPrepare, then PreparedExecute on the prepared link. It is virtual so
        /// derived executers can wrap the whole run.
        /// </summary>
        internal virtual TResult ExecuteInternal<TResult>(ActionLink actionLink)
        {
            CanInfo canInfo = TryPrepare(actionLink, out ActionLink preparedActionLink);
            if (canInfo.Can)
            {
                return PreparedExecute<TResult>(preparedActionLink);
            }

            return default;
        }

        /// <summary>
        /// Async pipeline entry. Refusal during preparation still invokes the result callback with
        /// default.
        /// </summary>
        internal virtual async Task<TResult> ExecuteInternalAsync<TResult>(ActionLink actionLink)
        {
            var (canInfo, preparedActionLink) = await TryPrepareAsync(actionLink);
            if (canInfo.Can)
            {
                return await PreparedExecuteAsync<TResult>(preparedActionLink);
            }

            return InvokeResultCallback<TResult>(actionLink.ResultCallback, default);
        }

        /// <summary>
        /// Derived executers return true to drop a run because an equivalent one is already active;
        /// in that case the caller returns default. The base never reports one.
        /// </summary>
        protected virtual bool FindActiveSingleton(TActionExecutionContext actionLink) => false;

        /// <summary>
        /// The pre-stage runs the can-check a third time, now on the execution context itself,
        /// before the before-filters. The stable cache is what keeps these repeated checks cheap.
        /// </summary>
        private TResult Execute<TResult>(TActionExecutionContext actionExecutionContext)
        {
            if (!ExecutePreStage(actionExecutionContext))
            {
                return default;
            }

            IActionResult actionResult = ExecuteAction(actionExecutionContext);

            return DetermineResult<TResult>(actionExecutionContext, actionResult);
        }

        /// <summary>
        /// Async run. A failed pre-stage still reaches the callback with default, through the
        /// context's callback delegate.
        /// </summary>
        private async Task<TResult> ExecuteAsync<TResult>(TActionExecutionContext actionExecutionContext)
        {
            if (!await ExecutePreStageAsync(actionExecutionContext))
            {
                return InvokeResultCallback<TResult>(actionExecutionContext.ResultCallback, default);
            }

            IActionResult actionResult = await ExecuteActionAsync(actionExecutionContext);

            return await DetermineResultAsync<TResult>(actionExecutionContext, actionResult);
        }

        /// <summary>
        /// A null action result also reaches the callback, with whatever ProcessActionResultAsync
        /// returned, which is default in that case.
        /// </summary>
        private static async Task<TResult> DetermineResultAsync<TResult>(TActionExecutionContext actionExecutionContext, IActionResult actionResult)
        {
            TResult result = await ProcessActionResultAsync<TResult>(actionResult, actionExecutionContext);

            // Delayed results should be signalled when the result has been determined.
            if (actionResult == null || !actionResult.IsDelayedResult)
            {
                InvokeResultCallback<TResult>(actionExecutionContext.ResultCallback, result);
            }

            return result;
        }

        /// <summary>
        /// Sync counterpart of DetermineResultAsync, with the same rule for when the callback runs
        /// now and when it is left to the delayed-result wrapper.
        /// </summary>
        private static TResult DetermineResult<TResult>(TActionExecutionContext actionExecutionContext, IActionResult actionResult)
        {
            TResult result = ProcessActionResult<TResult>(actionResult, actionExecutionContext);

            // Delayed results should be signalled when the result has been determined.
            if (actionResult == null || !actionResult.IsDelayedResult)
            {
                InvokeResultCallback(actionExecutionContext.ResultCallback, result);
            }

            return result;
        }

        /// <summary>
        /// DynamicInvoke accepts a callback of any delegate type whose single parameter takes
        /// TResult. Returning the value lets callers invoke and return in one expression.
        /// </summary>
        private static TResult InvokeResultCallback<TResult>(Delegate resultCallback, TResult result)
        {
            resultCallback?.DynamicInvoke(result);
            return result;
        }

        /// <summary>
        /// With a callback, the callback is wrapped so that the after-result filters run when the
        /// result is actually delivered. The expected type is recorded on the context for the
        /// result to read. The returned flag tells PostActionResultExecute whether to skip its own
        /// after-result stage.
        /// </summary>
        private static bool PreActionResultExecute<TResult>(TActionExecutionContext actionExecutionContext)
        {
            bool hasResultCallback = actionExecutionContext.ResultCallback != null;
            if (hasResultCallback)
            {
                WrapResultCallbackWithPostActionResultStage<TResult>(actionExecutionContext);
            }

            actionExecutionContext.ExpectedResultType = typeof(TResult);

            return hasResultCallback;
        }

        /// <summary>
        /// The after-result filters run here only when no callback deferred them, and a halt
        /// returns default. Otherwise VoidResult or a null result gives default, and anything else
        /// is cast from object, which throws InvalidCastException if the stored value is not a
        /// TResult.
        /// </summary>
        private static TResult PostActionResultExecute<TResult>(TActionExecutionContext actionExecutionContext, bool hasResultCallback)
        {
            // When we have just created a callback, we will execute the post action result stage in the callback
            if (!hasResultCallback && !ExecutePostActionResultStage(actionExecutionContext))
            {
                return default;
            }

            // If the action previously executed via a VoidResult (no result expected), we do not assign the expected object.
            if (typeof(TResult) == typeof(VoidResult) || actionExecutionContext.Result == null)
            {
                return default;
            }

            return (TResult)actionExecutionContext.Result;
        }

        /// <summary>
        /// The after-action filters run first, and a halt or a null result gives default. A result
        /// typed exactly as IActionResult&lt;TResult&gt; is called directly. An async result for
        /// TResult is rejected. Any other result that TypeUtil reports as an IActionResult&lt;&gt;
        /// is executed by reflecting on its Execute method. Anything left can only be executed
        /// asynchronously.
        /// </summary>
        private static TResult ProcessActionResult<TResult>(IActionResult actionResult, TActionExecutionContext actionExecutionContext)
        {
            actionResult = AfterActionExecute(actionExecutionContext, actionResult);
            if (actionResult == null)
            {
                return default;
            }

            bool hasResultCallback = PreActionResultExecute<TResult>(actionExecutionContext);

            if (actionResult is IActionResult<TResult> syncActionResult)
            {
                actionExecutionContext.Result = syncActionResult.Execute();
            }
            else
            {
                if (actionResult is IAsyncActionResult<TResult>)
                {
                    throw new InvalidOperationException("AsyncActionResult can't be called sync");
                }

                Type actionResultType = actionResult.GetType();

                if (TypeUtil.IsSubclassOfRawGeneric(typeof(IActionResult<>), actionResultType))
                {
                    actionExecutionContext.Result = actionResult.GetType().InvokeMember("Execute", ActionExecuteBindingFlags, null, actionResult, null, CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new ActionException(actionExecutionContext.Action.Uri, "Actions with an AsyncActionResult cannot be called synchronous");
                }
            }

            return PostActionResultExecute<TResult>(actionExecutionContext, hasResultCallback);
        }

        /// <summary>
        /// Same dispatch as ProcessActionResult, except that async results are awaited. An
        /// IAsyncActionResult&lt;TResult&gt; is awaited directly. For other types, a reflected
        /// ExecuteAsync is awaited as a plain Task, and its Result is then read by reflection
        /// because the task's type argument is not known at compile time.
        /// </summary>
        private static async Task<TResult> ProcessActionResultAsync<TResult>(IActionResult actionResult, TActionExecutionContext actionExecutionContext)
        {
            actionResult = AfterActionExecute(actionExecutionContext, actionResult);
            if (actionResult == null)
            {
                return default;
            }

            bool hasResultCallback = PreActionResultExecute<TResult>(actionExecutionContext);

            if (actionResult is IActionResult<TResult> syncActionResult)
            {
                actionExecutionContext.Result = syncActionResult.Execute();
            }
            else
            {
                if (actionResult is IAsyncActionResult<TResult> asyncActionResult)
                {
                    actionExecutionContext.Result = await asyncActionResult.ExecuteAsync();
                }
                else
                {
                    Type actionResultType = actionResult.GetType();

                    if (TypeUtil.IsSubclassOfRawGeneric(typeof(IActionResult<>), actionResultType))
                    {
                        actionExecutionContext.Result = actionResult.GetType().InvokeMember("Execute", ActionExecuteBindingFlags, null, actionResult, null, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        var asyncResult = actionResult.GetType().InvokeMember("ExecuteAsync", ActionExecuteBindingFlags, null, actionResult, null, CultureInfo.InvariantCulture);
                        // If ExecuteAsync returns something that is not a Task, Result is not
                        // assigned here.
                        if (asyncResult is Task task)
                        {
                            await task;

                            actionExecutionContext.Result = asyncResult.GetType().GetProperty(nameof(Task<object>.Result)).GetValue(asyncResult);
                        }
                    }
                }
            }

            return PostActionResultExecute<TResult>(actionExecutionContext, hasResultCallback);
        }

        /// <summary>
        /// Links the result and the context in both directions before the after-action filters run,
        /// so those filters can inspect the result. A filter halt turns the result into null. A
        /// null result skips the filters entirely.
        /// </summary>
        private static IActionResult AfterActionExecute(TActionExecutionContext actionExecutionContext, IActionResult actionResult)
        {
            if (actionResult != null)
            {
                actionResult.ActionExecutingContext = actionExecutionContext;
                actionExecutionContext.ActionResult = actionResult;

                if (!ExecutePostStage(actionExecutionContext))
                {
                    return null;
                }
            }

            return actionResult;
        }

        /// <summary>
        /// Replaces the context's callback with one for delayed results. A delivered value that is
        /// not a TResult becomes default(TResult): null for reference types, 0 for int. The value
        /// is stored on the context, and the after-result filters run; a halt also sends default.
        /// Then the original callback runs, and the event distributor is told that the delayed
        /// result is set. The closure captures both the context and the original delegate.
        /// </summary>
        private static void WrapResultCallbackWithPostActionResultStage<TResult>(TActionExecutionContext actionExecutionContext)
        {
            Delegate actualCallback = actionExecutionContext.ResultCallback;
            actionExecutionContext.ResultCallback = new Action<object>(actionResult =>
            {
                if (!(actionResult is TResult))
                {
                    actionResult = default(TResult);
                }

                actionExecutionContext.Result = actionResult;
                if (!ExecutePostActionResultStage(actionExecutionContext))
                {
                    actionResult = default(TResult);
                }

                actualCallback.DynamicInvoke(actionResult);

                ActionLinkEventDistributor.ActionLinkDelayedResultSet(actionExecutionContext);
            });
        }

        /// <summary>
        /// Re-checks the execution context itself, through the stable cache when possible, before
        /// the before-filters run.
        /// </summary>
        private bool ExecutePreStage(TActionExecutionContext actionExecutionContext)
        {
            CanInfo canInfo = CanExecuteAction(actionExecutionContext);
            if (!canInfo.Can)
            {
                return false;
            }

            return InternalExecutePreStage(actionExecutionContext);
        }

        private async Task<bool> ExecutePreStageAsync(TActionExecutionContext actionExecutionContext)
        {
            CanInfo canInfo = await CanExecuteActionAsync(actionExecutionContext);
            if (!canInfo.Can)
            {
                return false;
            }

            return InternalExecutePreStage(actionExecutionContext);
        }

        /// <summary>
        /// A StopExecution set by any before-filter cancels the run before validation. Validation
        /// errors from ActionHelper propagate to the caller.
        /// </summary>
        private static bool InternalExecutePreStage(TActionExecutionContext actionExecutionContext)
        {
            ExecuteBeforeActionFilters(actionExecutionContext);

            if (actionExecutionContext.StopExecution)
            {
                return false;
            }

            try
            {
                ActionHelper.ValidateExecutionContext(actionExecutionContext);
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Filters run in list order, and the first one that sets StopExecution prevents the rest
        /// from running. The after-action and after-result loops below follow the same rule.
        /// </summary>
        private static void ExecuteBeforeActionFilters(TActionExecutionContext actionExecutionContext)
        {
            List<IBeforeActionFilter> beforeActionFilters = actionExecutionContext.Action.BeforeActionFilters;

            foreach (IBeforeActionFilter filter in beforeActionFilters)
            {
                filter.BeforeExecuteAction(actionExecutionContext);

                if (actionExecutionContext.StopExecution)
                {
                    return;
                }
            }
        }

        private static void ExecuteAfterActionFilters(TActionExecutionContext actionExecutionContext)
        {
            List<IAfterActionFilter> afterActionFilters = actionExecutionContext.Action.AfterActionFilters;

            foreach (IAfterActionFilter filter in afterActionFilters)
            {
                filter.AfterExecuteAction(actionExecutionContext);

                if (actionExecutionContext.StopExecution)
                {
                    return;
                }
            }
        }

        private static void ExecuteAfterActionResultFilters(TActionExecutionContext actionExecutionContext)
        {
            List<IAfterActionResultFilter> afterActionResultFilters = actionExecutionContext.Action.AfterActionResultFilters;

            foreach (IAfterActionResultFilter filter in afterActionResultFilters)
            {
                filter.AfterActionResultExecuteAction(actionExecutionContext);

                if (actionExecutionContext.StopExecution)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The sync path cannot await an async action, so it throws instead of blocking.
        /// </summary>
        private static IActionResult ExecuteAction(TActionExecutionContext actionExecutionContext)
        {
            if (actionExecutionContext.Action.IsAsync)
            {
                throw new ActionException(actionExecutionContext.Action.Uri, "Async actions cannot be called synchronous");
            }

            return actionExecutionContext.Action.Execute(actionExecutionContext);
        }

        /// <summary>
        /// Synchronous actions run inline on the async path. An async action that returns a null
        /// task gives a null result, which later processing turns into default.
        /// </summary>
        private static async Task<IActionResult> ExecuteActionAsync(TActionExecutionContext actionExecutionContext)
        {
            if (!actionExecutionContext.Action.IsAsync)
            {
                return actionExecutionContext.Action.Execute(actionExecutionContext);
            }

            Task<IActionResult> task = actionExecutionContext.Action.ExecuteAsync(actionExecutionContext);
            if (task != null)
            {
                return await task;
            }

            return null;
        }

        /// <summary>
        /// False when an after-action filter halted execution. AfterActionExecute then discards the
        /// action result.
        /// </summary>
        private static bool ExecutePostStage(TActionExecutionContext executionContext)
        {
            ExecuteAfterActionFilters(executionContext);

            if (executionContext.StopExecution)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// False when an after-result filter halted. The caller then returns, or passes to the
        /// callback, default instead of the computed result.
        /// </summary>
        private static bool ExecutePostActionResultStage(TActionExecutionContext actionExecutionContext)
        {
            ExecuteAfterActionResultFilters(actionExecutionContext);

            if (actionExecutionContext.StopExecution)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the pipeline up to the after-action filters and returns the action result without
        /// executing it. The check here uses the default isPreparingForExecution of true. An
        /// unprepared link is prepared and the call repeats on the prepared link, and a null
        /// preparation result gives null.
        /// </summary>
        internal override IActionResult ActionResultFromAction(ActionLink actionLink)
        {
            CanInfo canExecute = CanExecuteInfo(actionLink);
            if (!canExecute.Can)
            {
                var exception = new ActionUnableToExecuteException(actionLink.Uri, canExecute.Reason, null, actionLink.CreatorInfo);
                ActionHelper.ThrowMessageException(string.Format(CultureInfo.CurrentCulture, Resources.MacAllan_Exception_ActionResultFromAction, actionLink.Uri, canExecute.Reason), exception);
            }

            if (!actionLink.IsPrepared)
            {
                ActionLink preparedActionLink = _actionLinkPreparer.Prepare(actionLink, true);
                if (preparedActionLink != null)
                {
                    return preparedActionLink.ActionResultFromAction();
                }

                return null;
            }

            ActionExecutionContextArgs executionArgs = CreateExecutionArguments(actionLink, actionLink.WaitForCompletion);
            TActionExecutionContext actionExecutionContext = CreateActionExecutionContext(actionLink, executionArgs);

            return GetActionResult(actionExecutionContext);
        }

        /// <summary>
        /// Async form of ActionResultFromAction, with the same check, preparation and hand-off to
        /// the prepared link.
        /// </summary>
        internal override async Task<IActionResult> ActionResultFromActionAsync(ActionLink actionLink)
        {
            CanInfo canExecute = await CanExecuteInfoAsync(actionLink);
            if (!canExecute.Can)
            {
                var exception = new ActionUnableToExecuteException(actionLink.Uri, canExecute.Reason, null, actionLink.CreatorInfo);
                ActionHelper.ThrowMessageException(string.Format(CultureInfo.CurrentCulture, Resources.MacAllan_Exception_ActionResultFromAction, actionLink.Uri, canExecute.Reason), exception);
            }

            if (!actionLink.IsPrepared)
            {
                ActionLink preparedActionLink = await _actionLinkPreparer.PrepareAsync(actionLink, true);
                if (preparedActionLink != null)
                {
                    return await preparedActionLink.ActionResultFromActionAsync();
                }

                return null;
            }

            ActionExecutionContextArgs executionArgs = CreateExecutionArguments(actionLink, actionLink.WaitForCompletion);
            TActionExecutionContext actionExecutionContext = CreateActionExecutionContext(actionLink, executionArgs);

            return await GetActionResultAsync(actionExecutionContext);
        }

        /// <summary>
        /// Null when the pre-stage refuses or an after-action filter halts. The execution logger
        /// covers only the action invocation itself.
        /// </summary>
        private IActionResult GetActionResult(TActionExecutionContext actionExecutionContext)
        {
            if (!ExecutePreStage(actionExecutionContext))
            {
                return null;
            }

            IActionResult actionResult;
            using (new ActionLinkExecutionLogger(actionExecutionContext))
            {
                actionResult = ExecuteAction(actionExecutionContext);
            }

            return AfterActionExecute(actionExecutionContext, actionResult);
        }

        private async Task<IActionResult> GetActionResultAsync(TActionExecutionContext actionExecutionContext)
        {
            if (!await ExecutePreStageAsync(actionExecutionContext))
            {
                return null;
            }

            IActionResult actionResult;
            using (new ActionLinkExecutionLogger(actionExecutionContext))
            {
                actionResult = await ExecuteActionAsync(actionExecutionContext);
            }

            return AfterActionExecute(actionExecutionContext, actionResult);
        }

        /// <summary>
        /// Parameters come from the link unless clones are supplied. The controller is looked up by
        /// the action's controller name through the factory's shared instance. The link's contexts,
        /// its skip-filters flag and its result callback are passed through unchanged.
        /// </summary>
        private static ActionExecutionContextArgs CreateExecutionArguments(ActionLink actionLink, bool waitForCompletion, ActionLinkParameterCollection clonedActionLinkParameters = null)
        {
            if (clonedActionLinkParameters == null)
            {
                clonedActionLinkParameters = actionLink.Parameters;
            }

            ActionController controller = ActionControllerFactory.Instance.GetControllerByName(actionLink.Action.ControllerName);
            ActionExecutionSettings actionExecutionSettings = MacAllanEngine.CreateActionExecutionSettings(actionLink);

            return new ActionExecutionContextArgs(controller, actionLink.Action, clonedActionLinkParameters, actionLink.Context, actionLink.LocalContext, actionExecutionSettings, waitForCompletion, actionLink.SkipCanFilters, actionLink.ResultCallback);
        }

        #endregion
    }
}
