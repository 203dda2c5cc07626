using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Proxy for the nursing configuration contract. It also holds the one method here with a
    /// value-type result.
    /// </summary>
    public sealed class INursingConfigurationServiceProxy : ZenreNor.PlatformServices.Nursing.Contracts.INursingConfigurationService, IServiceProxy
    {
        /// <summary>
        /// Returns a delegate which creates a new proxy
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group converts here only because NewProxy has the delegate's signature.
            return (CreateServiceProxyDelegate) NewProxy;
        }
        /// <summary>
        /// Creates a new proxy
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Both functions are passed through unchecked.
            return new INursingConfigurationServiceProxy(workFunc, workAsyncFunc);
        }
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Creates a new instance of the <see cref="INursingConfigurationServiceProxy"/> class.
        /// </summary>
        /// <param name="workFunc">The function that will be executed in order to invoke the service operation on the server</param>
        /// <param name="workAsyncFunc">The function that will be executed in order to invoke the service operation on the server asynchronously</param>
        public INursingConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // The functions are stored without validation.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// Gets the 'GetNursingShifts' service view.
        /// </summary>
        /// <param name="options">
        /// input parameter containing the options used to generated the service view response.
        /// </param>
        /// <returns>
        /// The 'GetNursingShifts' service view containing all available Nursing shift configurations.
        /// </returns>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetNursingShifts( ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // The result is an ExchangeCollection, so the work function must return that type or
            // null.
            var actionInfo = new ActionInfo("GetNursingShifts", "http://schemas.zenrenor.example/platformservices/servicecontract/INursingConfigurationService/GetNursingShifts", "http://schemas.zenrenor.example/platformservices/servicecontract/INursingConfigurationService/GetNursingShiftsResponse",
                new [] {
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
                }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(actionInfo);
        }
        /// <summary>
        /// Gets the 'GetShiftsForActivityPlanFilter' service view.
        /// </summary>
        /// <param name="options">
        /// input parameter representing the options used to generate the View used in the service.
        /// </param>
        /// <returns>
        /// returns a data structure containing configuration for all shifts administered for the current user 
        /// </returns>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetShiftsForActivityPlanFilter( ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // This call takes the same ServiceQueryOptions parameter as GetNursingShifts. Only the
            // name and the addresses separate the two actions.
            var actionInfo = new ActionInfo("GetShiftsForActivityPlanFilter", "http://schemas.zenrenor.example/platformservices/servicecontract/INursingConfigurationService/GetShiftsForActivityPlanFilter", "http://schemas.zenrenor.example/platformservices/servicecontract/INursingConfigurationService/GetShiftsForActivityPlanFilterResponse",
                new [] {
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
                }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(actionInfo);
        }
        /// <summary>
        /// Gets the max text length for order.
        /// </summary>
        /// <returns>
        /// returns an integer value representing the  maxTextlength for order
        /// </returns>
        public int GetMaxTextLengthForOrder()
        {
            // There are no parameters, so an empty typed array is passed rather than null. The
            // final argument is 0 where the object-returning actions pass null, matching the int
            // return type.
            var actionInfo = new ActionInfo("GetMaxTextLengthForOrder", "http://schemas.zenrenor.example/platformservices/servicecontract/INursingConfigurationService/GetMaxTextLengthForOrder", "http://schemas.zenrenor.example/platformservices/servicecontract/INursingConfigurationService/GetMaxTextLengthForOrderResponse",
                new ActionParameterInfo[] {
                }, typeof(int), 0);
            // This unboxes to int. If the work function returns null or a boxed value of another
            // numeric type, such as a long, it throws instead of converting.
            return (int) _workFunc(actionInfo);
        }
        /// <summary>
        /// Gets the 'GetHomecareCareCard' service view.
        /// </summary>
        /// <param name="options">
        /// input parameter representing the options used to generate a service view response.
        /// </param>
        /// <returns>
        /// The 'GetHomecareCareCard' service view responsed.
        /// </returns>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetHomecareCareCard( ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The parameter name and type are packed as for the other view calls. The addresses
            // must keep the method name GetHomecareCareCard exactly.
            var actionInfo = new ActionInfo("GetHomecareCareCard", "http://schemas.zenrenor.example/platformservices/servicecontract/INursingConfigurationService/GetHomecareCareCard", "http://schemas.zenrenor.example/platformservices/servicecontract/INursingConfigurationService/GetHomecareCareCardResponse",
                new [] {
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
                }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // The result is cast to ExchangeObject, so a null reply passes through to the caller
            // unchanged.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(actionInfo);
        }
    }
}
