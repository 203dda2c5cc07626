/*
 * Action results carry their executing context and a delayed-result flag, and the generic variants
 * add synchronous or Task-based execution that returns a T.
 */
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    public interface IActionResult
    {
        IActionExecutingContext ActionExecutingContext { get; set; }

		bool IsDelayedResult { get; }
    }

    /// <summary>
    /// T is covariant here, so an IActionResult&lt;string&gt; can be used where an
    /// IActionResult&lt;object&gt; is expected.
    /// </summary>
    public interface IActionResult<out T> : IActionResult
    {
        T Execute();
    }

    public interface IAsyncActionResult<T> : IActionResult
    {
        Task<T> ExecuteAsync();
    }
}
