/*
 * Implements the synchronous allergy contract by packing each call into an ActionInfo and passing
 * it to the injected synchronous work delegate. The delegate's object result is cast to the
 * method's return type. The ActionInfo lists the method name, the request and response action
 * URIs, the named and typed arguments, and the expected result type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.Allergy.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Threading.Tasks;
    
    public sealed class IAllergyServiceProxy : IAllergyService, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Exposes NewProxy as a CreateServiceProxyDelegate factory, built from the method group.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAllergyServiceProxy(workFunc, workAsyncFunc);
        }
        
        public IAllergyServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        
        public ExchangeObject GetAllergy([HiXClassIdAttribute("ALLERGIE_ALLERGIE")] HiXObjectReference allergyId, ServiceViewOptions options)
        {
            // Here the method name and the operation name in the URIs are the same, GetAllergy,
            // unlike in the Task-based proxy.
            ActionInfo action = new ActionInfo("GetAllergy", "http://schemas.zenrenor.example/platformservices/servicecontract/IAllergyService/GetAllergy", "http://schemas.zenrenor.example/platformservices/servicecontract/IAllergyService/GetAllergyResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("allergyId", typeof(HiXObjectReference), allergyId),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            // The call blocks until the delegate returns; a result of another type makes the cast
            // throw, and null passes through as null.
            return ((ExchangeObject)(this._workFunc(action)));
        }
        
        public ExchangeCollection GetAllergies(bool includeExpired, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetAllergies", "http://schemas.zenrenor.example/platformservices/servicecontract/IAllergyService/GetAllergies", "http://schemas.zenrenor.example/platformservices/servicecontract/IAllergyService/GetAllergiesResponse", new ActionParameterInfo[] {
                        new ActionParameterInfo("includeExpired", typeof(bool), includeExpired),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            // The result is cast to ExchangeCollection, the same type recorded in the ActionInfo
            // as the expected result.
            return ((ExchangeCollection)(this._workFunc(action)));
        }
    }
}
