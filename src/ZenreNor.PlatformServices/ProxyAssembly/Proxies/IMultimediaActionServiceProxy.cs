/*
 * Implements the multimedia action service contract on the client side by turning each call into a
 * description of the request and handing it to a delegate supplied at construction. GetMyActions
 * packs its one argument into an ActionInfo, runs it through the synchronous delegate and casts
 * the returned object back to the contract's result type.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaActionServiceProxy : IMultimediaActionService, IServiceProxy
    {
        /// <summary>
        /// Executes a described call and returns its raw result; the contract method here goes
        /// through it.
        /// </summary>
        private readonly Func<Shared.Utilities.ActionInfo, object> _workFunc;
        private readonly Func<Shared.Utilities.ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // Method group conversion: NewProxy's signature must stay compatible with
            // CreateServiceProxyDelegate or this line stops compiling.
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMultimediaActionServiceProxy(workFunc, workAsyncFunc);
        }

        public IMultimediaActionServiceProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeCollection GetMyActions(ServiceQueryOptions options)
        {
            var actionInfo = new Shared.Utilities.ActionInfo("GetMyActions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaActionService/GetMyActions",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaActionService/GetMyActionsResponse",
                new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }
    }
}
