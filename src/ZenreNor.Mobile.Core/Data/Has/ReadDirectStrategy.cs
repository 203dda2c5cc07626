using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// This strategy executes all calls directly to the server. No cache is used and no calls are captured.
    /// </summary>
    public sealed class ReadDirectStrategy : ICallStrategy
    {
        /// <summary>
        /// Passes the call through unchanged, so no cache is read or written.
        /// </summary>
        public Task<object> ExecuteAsync(ClientActionHelperConnectionProvider provider, ActionInfoContext context)
        {
            return provider.ExecuteActionAsync(context);
        }
    }
}
