/*
 * Gives callers an IFixedMenuConfigurationService that does no work of its own. Each call is
 * packed into an ActionInfo that describes the operation and its arguments, then handed to the
 * work function supplied at construction. The result is cast back to the contract's return type.
 * Instances come from NewProxy, which NewProxyDelegate exposes as a CreateServiceProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IFixedMenuConfigurationServiceProxy : IFixedMenuConfigurationService, IServiceProxy
    {
        private readonly Func<ActionInfo, Object> _workFunc;
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group, so NewProxy's parameter list and return type must
        /// keep matching CreateServiceProxyDelegate for this conversion to compile.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

       public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IFixedMenuConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        public IFixedMenuConfigurationServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeObject GetFixedMenu([HiXClassIdAttribute("NUT_FIXEDMENU")] 
        HiXObjectReference fixedMenu,        ServiceViewOptions options)
        {
            // The action name appears in both URIs: the request URI ends in
            // IFixedMenuConfigurationService/GetFixedMenu and the response URI adds Response to
            // that same path.
            var actionInfo = new ActionInfo(
                 "GetFixedMenu",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IFixedMenuConfigurationService/GetFixedMenu",
                 "http://schemas.zenrenor.com/platformservices/servicecontract/IFixedMenuConfigurationService/GetFixedMenuResponse",
                 new ActionParameterInfo[]
                     {
                         new ActionParameterInfo("fixedMenu", typeof (HiXObjectReference), fixedMenu),
                         new ActionParameterInfo("options", typeof (ServiceViewOptions), options),
                     },
                 typeof (ExchangeObject)
             , null);

            // The synchronous work function performs the call, and its result must be an
            // ExchangeObject or this cast throws InvalidCastException.
            return (ExchangeObject)_workFunc(actionInfo);
        }
    }
}
