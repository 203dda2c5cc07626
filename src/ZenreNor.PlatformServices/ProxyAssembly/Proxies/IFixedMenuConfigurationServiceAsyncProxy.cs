/*
 * Client-side proxy that turns a fixed-menu lookup into a call through injected delegates. A
 * caller gets an instance from NewProxy, or from the delegate that NewProxyDelegate returns, and
 * passes in a synchronous and an asynchronous work function. GetFixedMenuAsync packs its arguments
 * into an ActionInfo and hands it to the asynchronous function. It then casts the awaited result
 * to ExchangeObject.
 */
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IFixedMenuConfigurationServiceAsyncProxy : IFixedMenuConfigurationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, Object> _workFunc;
        /// <summary>
        /// GetFixedMenuAsync goes through this delegate, so its task must complete with an
        /// ExchangeObject. A result of another type makes the cast after the await throw
        /// InvalidCastException.
        /// </summary>
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group NewProxy converts to CreateServiceProxyDelegate, so that delegate
            // type must take the same two functions and return IServiceProxy.
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IFixedMenuConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IFixedMenuConfigurationServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeObject> GetFixedMenuAsync([HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedMenu, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetFixedMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IFixedMenuConfigurationService/GetFixedMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IFixedMenuConfigurationService/GetFixedMenuResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("fixedMenu", typeof(HiXObjectReference), fixedMenu),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
            },
            typeof(ExchangeObject),
            null);
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
