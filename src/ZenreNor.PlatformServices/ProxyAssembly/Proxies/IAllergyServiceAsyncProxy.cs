/*
 * Implements the Task-based allergy contract by turning each call into an ActionInfo and handing
 * it to the injected asynchronous work delegate. Each ActionInfo carries the method name, the
 * request and response action URIs, the arguments as named and typed parameter infos, and the
 * expected result type. The awaited object is then cast to that type. Instances come from the
 * constructor, from NewProxy, or from the delegate that NewProxyDelegate returns.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.Allergy.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Threading.Tasks;
    
    public sealed class IAllergyServiceAsyncProxy : IAllergyServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Returns NewProxy through a method-group conversion, so callers get a factory delegate
        /// without naming this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAllergyServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        
        public IAllergyServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        
        public async Task<ExchangeObject> GetAllergyAsync([HiXClassIdAttribute("ALLERGIE_ALLERGIE")] HiXObjectReference allergyId, ServiceViewOptions options)
        {
            // The first argument is the C# method name with the Async suffix, while both URIs use
            // the contract operation name GetAllergy.
            ActionInfo action = new ActionInfo("GetAllergyAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IAllergyService/GetAllergy", "http://schemas.zenrenor.example/platformservices/servicecontract/IAllergyService/GetAllergyResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("allergyId", typeof(HiXObjectReference), allergyId),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            // ConfigureAwait(false) lets the continuation run without the captured context; the
            // cast throws if the delegate yields an object of another type, and null passes
            // through.
            return ((ExchangeObject)(await this._workAsyncFunc(action).ConfigureAwait(false)));
        }
        
        public async Task<ExchangeCollection> GetAllergiesAsync(bool includeExpired, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetAllergiesAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IAllergyService/GetAllergies", "http://schemas.zenrenor.example/platformservices/servicecontract/IAllergyService/GetAllergiesResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("includeExpired", typeof(bool), includeExpired),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            // Same pattern as GetAllergyAsync; includeExpired is boxed into its parameter info,
            // which records typeof(bool).
            return ((ExchangeCollection)(await this._workAsyncFunc(action).ConfigureAwait(false)));
        }
    }
}
