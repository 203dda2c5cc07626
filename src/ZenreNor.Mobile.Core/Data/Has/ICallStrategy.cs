using System.Threading.Tasks;
using ZenreNor.PlatformServices.Client.Connectivity;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Interface for execution strategy of a service call.
    /// </summary>
    public interface ICallStrategy
    {
        /// <summary>
        /// Executes the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="context">The context.</param>
        /// <returns>Result of the service call.</returns>
        Task<object> ExecuteAsync(ClientActionHelperConnectionProvider provider, ActionInfoContext context);
    }
}
