/*
 * Implements the Task-returning ping contract by building an argument-free ActionInfo for Ping and
 * awaiting the injected asynchronous work function, whose result is unboxed to DateTime.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.FarmInformation.Contracts;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IPingServiceAsyncProxy : IPingServiceAsync, IServiceProxy
    {
        private readonly System.Func<ActionInfo, object> _workFunc;
        private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc,
                                                  System.Func<ActionInfo, Task<object>> workAsyncFunc) => new IPingServiceAsyncProxy(workFunc, workAsyncFunc);
        public IPingServiceAsyncProxy(System.Func<ActionInfo, object> workFunc,
                                      System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<System.DateTime> PingAsync()
        {
            // The action name keeps the Async suffix while both URIs use the contract operation
            // name Ping; default(DateTime) is passed as the return type's default value.
            var ai = new ActionInfo("PingAsync",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IPingService/Ping",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IPingService/PingResponse",
                                     new ActionParameterInfo[] {},
                                     typeof(System.DateTime),default(System.DateTime));
            // The awaited object must be a boxed DateTime; null throws NullReferenceException on
            // unboxing, and ConfigureAwait(false) avoids resuming on the caller's captured
            // context.
            return (System.DateTime) await _workAsyncFunc(ai).ConfigureAwait(false);
        }
    }
}
