using System;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Contains methods that are common for all action link executer classes.
    /// </summary>
    /// <remarks>
    /// <para>The main purpose of this class is to avoid code redundancy in the action link executer classes.</para>
    /// </remarks>
    internal abstract class ActionLinkExecuter
    {
        #region -- Abstract execution methods --

        /// <summary>
        /// Every execution path comes in a synchronous and an asynchronous form, so a derived
        /// executer has to keep both forms behaving the same.
        /// </summary>
        internal abstract CanInfo CanExecuteInfo(ActionLink actionLink, bool isPreparingForExecution = true);
        internal abstract Task<CanInfo> CanExecuteInfoAsync(ActionLink actionLink, bool isPreparingForExecution = true);
        internal abstract CanInfo CanExecute(ActionLink actionLink);
        internal abstract Task<CanInfo> CanExecuteAsync(ActionLink actionLink);
        internal abstract TResult Execute<TResult>(ActionLink actionLink);
        internal abstract Task<TResult> ExecuteAsync<TResult>(ActionLink actionLink);
        internal abstract IActionResult ActionResultFromAction(ActionLink actionLink);
        internal abstract Task<IActionResult> ActionResultFromActionAsync(ActionLink actionLink);

        /// <summary>
        /// The returned link may differ from the one passed in, so callers must go on with the
        /// returned link and not the original.
        /// </summary>
        internal abstract ActionLink Prepare(ActionLink actionLink, Boolean beforeExecutePrepare);
        internal abstract Task<ActionLink> PrepareAsync(ActionLink actionLink, Boolean beforeExecutePrepare);

        #endregion -- Abstract execution methods --
    }
}
