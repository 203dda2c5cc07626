/*
 * Wraps a task under a cancellation token; the untyped overload yields a bool and the typed one
 * yields the task's own result.
 */
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Models
{
    internal interface IActivityIndicatorContext
    {
        Task<bool> TaskWithIndicatorAsync(Task task, System.Threading.CancellationToken token);

        Task<TResult> TaskWithIndicatorAsync<TResult>(Task<TResult> task, System.Threading.CancellationToken token);

        IActivityIndicatorContext Concealed();
    }
}
