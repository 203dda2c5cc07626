using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface for the service call.
    /// </summary>
    /// <typeparam name="TResult">The type of the result.</typeparam>
    public interface IServiceCall<TResult> : IServiceCall
    {
        /// <summary>
        /// Gets the default result.
        /// </summary>
        TResult DefaultResult { get; }

        /// <summary>
        /// Executes the specified service call.
        /// </summary>
        /// <param name="context">The context.</param>
        Task<ServiceCallResult<TResult>> ExecuteAsync(ServiceCallContext context);
    }
}
