using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface for the service call definition.
    /// </summary>
    public interface IServiceCallDefinition
    {
        /// <summary>
        /// The data access mode.
        /// </summary>
        ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        /// <summary>
        /// Executes the call.
        /// </summary>
        /// <param name="context">The context.</param>
        Task ExecuteCallAsync(ServiceCallContext context);

        /// <summary>
        /// Determines whether the call is available.
        /// </summary>
        Task<bool> IsAvailableAsync();

        /// <summary>
        /// Verifies whether service call is available and returns this information.
        /// </summary>
        /// <returns>
        /// A task containing the information of whether this service call is available
        /// </returns>
        Task<CallAvailability> IsAvailableInfoAsync();

        /// <summary>
        /// Determines whether the call can be executed with a specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        Task<bool> CanExecuteAsync(ServiceCallContext context);
    }

    /// <summary>
    /// Interface for the service call definition with result.
    /// </summary>
    /// <typeparam name="TResult">The type of the result.</typeparam>
    public interface IServiceCallDefinition<TResult> : IServiceCallDefinition
    {
        /// <summary>
        /// Executes the call.
        /// </summary>
        /// <param name="context">The context.</param>
        new Task<TResult> ExecuteCallAsync(ServiceCallContext context);

        /// <summary>
        /// Gets the default result.
        /// </summary>
        TResult DefaultResult { get; }
    }
}
