/*
 * Implements the synchronous farm-information contract by packing each call into an ActionInfo and
 * passing it to an injected blocking work function, whose object result is unboxed to the method's
 * return type. Each method supplies its name, request and response action URIs, typed arguments in
 * declaration order, the return type and that type's default value. Only the two
 * constructor-supplied delegates are held, so an instance carries no per-call state.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.FarmInformation.Contracts;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IFarmInformationServiceProxy : IFarmInformationService, IServiceProxy
    {
        /// <summary>
        /// Invoked synchronously by every method here; the caller's thread waits until it returns.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;
        private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Returns NewProxy as a CreateServiceProxyDelegate so instances can be created through the
        /// delegate without referencing this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc,
                                                  System.Func<ActionInfo, Task<object>> workAsyncFunc) => new IFarmInformationServiceProxy(workFunc, workAsyncFunc);
        public IFarmInformationServiceProxy(System.Func<ActionInfo, object> workFunc,
                                      System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public bool OperationContractExists(string serviceName, [HiXParameter(AllowNull = true)] string[] operationNames, [HiXParameter(AllowNull = true)] string[] dataTemplates)
        {
            // Here the action name has no Async suffix and equals the operation segment of both
            // URIs; the response URI is the request URI with Response appended.
            var ai = new ActionInfo("OperationContractExists",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/OperationContractExists",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/OperationContractExistsResponse",
                                     new ActionParameterInfo[] {new ActionParameterInfo("serviceName", typeof(string), serviceName), new ActionParameterInfo("operationNames", typeof(string[]), operationNames), new ActionParameterInfo("dataTemplates", typeof(string[]), dataTemplates)},
                                     typeof(bool),false);
            // Direct unboxing: the work function must return a boxed bool, since null throws
            // NullReferenceException and another boxed type throws InvalidCastException.
            return (bool) _workFunc(ai);
        }

        public bool ServiceContractExists(string serviceName)
        {
            var ai = new ActionInfo("ServiceContractExists",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/ServiceContractExists",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/ServiceContractExistsResponse",
                                     new ActionParameterInfo[] {new ActionParameterInfo("serviceName", typeof(string), serviceName)},
                                     typeof(bool),false);
            return (bool) _workFunc(ai);
        }

        public Capability GetCapabilities()
        {
            var ai = new ActionInfo("GetCapabilities",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/GetCapabilities",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/GetCapabilitiesResponse",
                                     new ActionParameterInfo[] {},
                                     typeof(Capability),Capability.None);
            // The returned object must unbox to Capability; a combined value such as 9
            // (SearchFilter | Search) comes back as a single Capability.
            return (Capability) _workFunc(ai);
        }

        public uint GetHASCapabilities()
        {
            // Unlike GetCapabilities this declares a raw uint return type, with 0U passed as its
            // default value.
            var ai = new ActionInfo("GetHASCapabilities",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/GetHASCapabilities",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/GetHASCapabilitiesResponse",
                                     new ActionParameterInfo[] {},
                                     typeof(uint),0U);
            return (uint) _workFunc(ai);
        }
    }
}
