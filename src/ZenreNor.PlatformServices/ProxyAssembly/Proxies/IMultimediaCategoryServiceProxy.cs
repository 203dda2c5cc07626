/*
 * Routes the category service contract through a pair of delegates handed in at construction.
 * GetMyCategory wraps its options in an ActionInfo together with the request and response action
 * URIs and the expected ExchangeObject type. It then returns the synchronous delegate's result
 * cast to that type.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaCategoryServiceProxy : IMultimediaCategoryService, IServiceProxy
    {
        private readonly Func<Shared.Utilities.ActionInfo, object> _workFunc;
        /// <summary>
        /// Task-returning counterpart of _workFunc, kept from the constructor.
        /// </summary>
        private readonly Func<Shared.Utilities.ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMultimediaCategoryServiceProxy(workFunc, workAsyncFunc);
        }

        public IMultimediaCategoryServiceProxy(Func<Shared.Utilities.ActionInfo, object> workFunc, Func<Shared.Utilities.ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeObject GetMyCategory(ServiceViewOptions options)
        {
            // The response URI is the request URI with Response appended, the same pattern each
            // method in these proxies follows.
            var actionInfo = new Shared.Utilities.ActionInfo("GetMyCategory",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaCategoryService/GetMyCategory",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaCategoryService/GetMyCategoryResponse",
                new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null);
            // The call runs through the synchronous delegate, and the cast throws
            // InvalidCastException if it returns anything other than an ExchangeObject or null.
            return (ExchangeObject)_workFunc(actionInfo);
        }
    }
}
