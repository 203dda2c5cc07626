/*
 * Turns each call on an asynchronous service contract into an ActionInfo that describes the
 * operation, and passes it to an async work delegate supplied at construction. The result is cast
 * back to the contract's return type. The two delegates are the proxy's only state.
 * NewProxyDelegate exposes NewProxy as a factory, so a caller can build instances around its own
 * delegates without naming this type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Medication.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    public sealed class IAdministrationConfigurationServiceAsyncProxy : IAdministrationConfigurationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Returns the NewProxy method group, so NewProxy's parameter list must keep matching
        /// CreateServiceProxyDelegate.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAdministrationConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Delegates are stored as given, without null checks, so a null async delegate only shows
        /// up when a method is first called.
        /// </summary>
        public IAdministrationConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
		public async Task<ExchangeCollection> GetRoundTimesForLocationAsync([HiXClassId(@"CSZISLIB_LOCATION")] HiXObjectReference locationId, ServiceQueryOptions options)
		{
		    // Packs the method name, the request and response action URIs, each parameter with its
		    // declared type and value, and the expected return type.
		    var info = new ActionInfo("GetRoundTimesForLocationAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationConfigurationService/GetRoundTimesForLocation", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationConfigurationService/GetRoundTimesForLocationResponse", new []
		    	{
		    		new ActionParameterInfo(@"locationId", typeof(HiXObjectReference), locationId), 
		    		new ActionParameterInfo(@"options", typeof(ServiceQueryOptions), options)
		    	}, typeof(ExchangeCollection), null);
    
		    // ConfigureAwait(false) avoids resuming on the caller's captured context. The cast
		    // passes a null result through but throws if the delegate returns another type.
		    return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
        
		public async Task<ExchangeCollection> GetAdministrationMotivationsForLocationAsync([HiXClassId(@"CSZISLIB_LOCATION")] HiXObjectReference locationId, ServiceQueryOptions options)
		{
		    var info = new ActionInfo("GetAdministrationMotivationsForLocationAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationConfigurationService/GetAdministrationMotivationsForLocation", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministrationConfigurationService/GetAdministrationMotivationsForLocationResponse", new []
		    	{
		    		new ActionParameterInfo(@"locationId", typeof(HiXObjectReference), locationId), 
		    		new ActionParameterInfo(@"options", typeof(ServiceQueryOptions), options)
		    	}, typeof(ExchangeCollection), null);
    
		    // Same dispatch and cast as GetRoundTimesForLocationAsync, but with this operation's
		    // action URIs.
		    return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}    
    }
}
