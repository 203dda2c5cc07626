/*
 * Implements the asynchronous dish configuration contract by turning each call into an ActionInfo,
 * then handing it to the asynchronous work delegate given at construction. The ActionInfo holds
 * the operation name, the request and response action identifiers, the named and typed arguments
 * and the expected result type. The delegate performs the exchange; the proxy only packages
 * arguments and casts the returned object. Instances come from NewProxy, which NewProxyDelegate
 * exposes as a factory delegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
#line hidden
    public sealed class IDishConfigurationServiceAsyncProxy : IDishConfigurationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the static NewProxy method as a CreateServiceProxyDelegate, so instances can be
        /// created through that delegate type alone.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IDishConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IDishConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetDishesAsync(string searchCriteria, ServiceQueryOptions options)
        {
            // Each argument is recorded by name, declared type and value, so a null searchCriteria
            // still carries typeof(string).
            ActionInfo actionInfo = new ActionInfo("GetDishesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IDishConfigurationService/GetDishes","http://schemas.zenrenor.com/platformservices/servicecontract/IDishConfigurationService/GetDishesResponse",new ActionParameterInfo[] {new ActionParameterInfo("searchCriteria",typeof(string),searchCriteria),new ActionParameterInfo("options",typeof(ServiceQueryOptions),options)},typeof(ExchangeCollection),null);
            // A null result casts to null, while an object of any other type throws
            // InvalidCastException; ConfigureAwait(false) resumes without the caller's context.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<ExchangeCollection> GetAdditionalDishesForMenuInputAsync([HiXClassId(ClassId="NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, ServiceQueryOptions options)
        {
            // Built like GetDishesAsync; the ClassId attribute on menuTemplate is not copied into
            // the ActionInfo.
            ActionInfo actionInfo = new ActionInfo("GetAdditionalDishesForMenuInputAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IDishConfigurationService/GetAdditionalDishesForMenuInput","http://schemas.zenrenor.com/platformservices/servicecontract/IDishConfigurationService/GetAdditionalDishesForMenuInputResponse",new ActionParameterInfo[] {new ActionParameterInfo("menuTemplate",typeof(HiXObjectReference),menuTemplate),new ActionParameterInfo("options",typeof(ServiceQueryOptions),options)},typeof(ExchangeCollection),null);
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
    }
}
