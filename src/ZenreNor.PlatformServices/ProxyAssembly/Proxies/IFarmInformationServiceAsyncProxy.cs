/*
 * Implements the Task-returning farm-information contract by packing each call into an ActionInfo
 * and awaiting an injected asynchronous work function, whose object result is unboxed to the
 * method's return type. Each ActionInfo holds the method name, request and response action URIs,
 * named and typed arguments, the return type and that type's default value. Only the two
 * constructor-supplied delegates are held, and the static factory lets callers create instances
 * through CreateServiceProxyDelegate.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.FarmInformation.Contracts;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IFarmInformationServiceAsyncProxy : IFarmInformationServiceAsync, IServiceProxy
    {
        private readonly System.Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Called by every method of this class; the object it yields must be a boxed value of the
        /// method's return type, because the result is unboxed with a direct cast.
        /// </summary>
        private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so callers
        /// can create instances through the delegate without referencing this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc,
                                                  System.Func<ActionInfo, Task<object>> workAsyncFunc) => new IFarmInformationServiceAsyncProxy(workFunc, workAsyncFunc);
        public IFarmInformationServiceAsyncProxy(System.Func<ActionInfo, object> workFunc,
                                      System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<bool> OperationContractExistsAsync(string serviceName, [HiXParameter(AllowNull = true)] string[] operationNames, [HiXParameter(AllowNull = true)] string[] dataTemplates)
        {
            // The first argument keeps the Async suffix, while both URIs use the contract
            // operation name without it, matching the OperationContract Name on the interface;
            // arguments are listed in declaration order with their declared types, and null arrays
            // are put in unchanged.
            var ai = new ActionInfo("OperationContractExistsAsync",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/OperationContractExists",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/OperationContractExistsResponse",
                                     new ActionParameterInfo[] {new ActionParameterInfo("serviceName", typeof(string), serviceName), new ActionParameterInfo("operationNames", typeof(string[]), operationNames), new ActionParameterInfo("dataTemplates", typeof(string[]), dataTemplates)},
                                     typeof(bool),false);
            // ConfigureAwait(false) lets the cast run on whatever thread completes the task; a
            // null or non-bool result throws when unboxed instead of yielding false.
            return (bool) await _workAsyncFunc(ai).ConfigureAwait(false);
        }

        public async Task<bool> ServiceContractExistsAsync(string serviceName)
        {
            var ai = new ActionInfo("ServiceContractExistsAsync",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/ServiceContractExists",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/ServiceContractExistsResponse",
                                     new ActionParameterInfo[] {new ActionParameterInfo("serviceName", typeof(string), serviceName)},
                                     typeof(bool),false);
            return (bool) await _workAsyncFunc(ai).ConfigureAwait(false);
        }

        public async Task<Capability> GetCapabilitiesAsync()
        {
            // No arguments, so the parameter array is empty; the last argument is Capability.None,
            // the return type's default, just as the other methods pass false or 0U.
            var ai = new ActionInfo("GetCapabilitiesAsync",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/GetCapabilities",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/GetCapabilitiesResponse",
                                     new ActionParameterInfo[] {},
                                     typeof(Capability),Capability.None);
            return (Capability) await _workAsyncFunc(ai).ConfigureAwait(false);
        }

        public async Task<uint> GetHASCapabilitiesAsync()
        {
            var ai = new ActionInfo("GetHASCapabilitiesAsync",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/GetHASCapabilities",
                                     "http://schemas.zenrenor.com/platformservices/servicecontract/IFarmInformationService/GetHASCapabilitiesResponse",
                                     new ActionParameterInfo[] {},
                                     typeof(uint),0U);
            // The awaited object must be a boxed uint; null throws NullReferenceException on
            // unboxing.
            return (uint) await _workAsyncFunc(ai).ConfigureAwait(false);
        }
    }
}
