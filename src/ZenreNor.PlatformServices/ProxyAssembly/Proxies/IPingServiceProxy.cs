/*
 * Implements the synchronous ping contract by building an argument-free ActionInfo for Ping and
 * blocking on the injected work function, whose result is unboxed to DateTime.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.FarmInformation.Contracts;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IPingServiceProxy : IPingService, IServiceProxy
    {
        private readonly System.Func<ActionInfo, object> _workFunc;
        private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Returns NewProxy as a CreateServiceProxyDelegate so instances can be created through the
        /// delegate without referencing this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc,
                                                  System.Func<ActionInfo, Task<object>> workAsyncFunc) => new IPingServiceProxy(workFunc, workAsyncFunc);
        public IPingServiceProxy(System.Func<ActionInfo, object> workFunc,
                                      System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public System.DateTime Ping()
        {
            // Uses the same request and response URIs as PingAsync, so both proxies address one
            // operation.
            var ai = new ActionInfo("Ping",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IPingService/Ping",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IPingService/PingResponse",
                                     new ActionParameterInfo[] {},
                                     typeof(System.DateTime),default(System.DateTime));
            // Blocks the calling thread until the work function returns; a null or non-DateTime
            // result throws when unboxed instead of yielding default(DateTime).
            return (System.DateTime) _workFunc(ai);
        }
    }
}
