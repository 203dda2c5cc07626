using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Action result for action which does not have any specific result like string, integer and similar. Complex types
    /// should be used whenever possible, thus this action result should be marginalized to use cases where resulting values
    /// could not be anticipated.
    /// </summary>
    public class VoidActionResult : ActionResult<VoidResult>, IAsyncActionResult<VoidResult>
    {
        /// <summary>
        /// Default constructor of <see cref="VoidActionResult"/> type.
        /// </summary>
        public VoidActionResult() : base(new VoidResult())
        {
        }

        /// <summary>
        /// Runtime executes this method and await for task it returns before result is used further.
        /// </summary>
        /// <returns>Task whose completion runtime awaits.</returns>
        public Task<VoidResult> ExecuteAsync() => Task.FromResult(Execute());
    }

    /// <summary>
    /// Incompatible type which is used only to fulfil requests by <see cref="VoidActionResult"/> generic type argument.
    /// Logic action hosted by this action result type should return <c>0</c> or blank row value as a result of the server side
    /// call.
    /// </summary>
    public class VoidResult
    {

    }
}
