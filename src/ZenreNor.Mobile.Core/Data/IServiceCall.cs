/*
 * Contract for an asynchronous service call: context-based can-execute check, availability
 * queries, and execution returning a ServiceCallResult.
 */
namespace ZenreNor.Mobile.Core.Data
{
    using System.Threading.Tasks;

    /// <summary>
    /// Interface defining a aynchronous service caller.
    /// </summary>
    public interface IServiceCall
    {
        Task<bool> CanExecuteAsync(ServiceCallContext context);

        Task<bool> IsAvailableAsync();

        Task<CallAvailability> IsAvailableInfoAsync();

        Task<ServiceCallResult> ExecuteAsync(ServiceCallContext context);
    }
}
