/*
 * Implements the administration configuration service on the client side by turning each call into
 * an ActionInfo and passing it to a delegate supplied at construction. Each operation records its
 * name, the request and response action URIs, its arguments as named and typed parameters, and the
 * expected return type. Both operations shown run through the synchronous delegate and cast what
 * it returns back to the contract's return type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Medication.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    public sealed class IAdministrationConfigurationServiceProxy : IAdministrationConfigurationService, IServiceProxy
    {
        /// <summary>
        /// Receives the packaged call description and returns the raw result, which each operation
        /// casts to its declared return type.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;
        private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so callers
        /// can build proxies through that delegate type without naming this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Matches the CreateServiceProxyDelegate signature and returns the new instance typed as
        /// IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc,
                                             System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAdministrationConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        public IAdministrationConfigurationServiceProxy(System.Func<ActionInfo, object> workFunc,
                                                        System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Get the list of administration times that are valid for a CSZISLIB_LOCATION.
        /// </summary>
        /// <param name="locationId">Reference to the location.</param>
        /// <param name="options">See <see cref="ServiceQueryOptions" /></param>
        /// <returns>List of round times.</returns>
        public ExchangeCollection GetRoundTimesForLocation([HiXClassId("CSZISLIB_LOCATION")]HiXObjectReference locationId, ServiceQueryOptions options)
        {
            // Parameters are listed in the contract's order, each with its name, declared type and
            // current value, so the delegate can rebuild the request from them.
            var actionInfo = new ActionInfo(
                "GetRoundTimesForLocation",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationConfigurationService/GetRoundTimesForLocation",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationConfigurationService/GetRoundTimesForLocationResponse",
                new[] { new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);

            // A null result passes the cast as null, while an object of any other type throws
            // InvalidCastException.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        /// <summary>
        /// Get the list of administration motivations for a location.
        /// </summary>
        /// <param name="locationId">Reference to a CSZISLIB_LOCATION</param>
        /// <param name="options">See <see cref="ServiceQueryOptions" /></param>
        /// <returns>List of administration motivations.</returns>
        public ExchangeCollection GetAdministrationMotivationsForLocation([HiXClassId("CSZISLIB_LOCATION")]HiXObjectReference locationId, ServiceQueryOptions options)
        {
            // Built the same way as GetRoundTimesForLocation; only the operation name and the two
            // action URIs differ.
            var actionInfo = new ActionInfo(
                "GetAdministrationMotivationsForLocation",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationConfigurationService/GetAdministrationMotivationsForLocation",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationConfigurationService/GetAdministrationMotivationsForLocationResponse",
                new[] { new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);

            return (ExchangeCollection)_workFunc(actionInfo);
        }
    }
}
