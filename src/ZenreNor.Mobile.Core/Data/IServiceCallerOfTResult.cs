using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Service caller with a strong typed result.
    /// </summary>
    /// <typeparam name="TResult">Type of the result.</typeparam>
    public interface IServiceCaller<TResult> : IServiceCaller
    {
        /// <summary>
        /// Gets the data source.
        /// </summary>
        TResult DataSource { get; }

        /// <summary>
        /// Executes the call.
        /// </summary>
        /// <returns>Result of the call.</returns>
        new Task<ServiceCallResult<TResult>> ExecuteAsync();
    }
}
