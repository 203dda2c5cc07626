/*
 * Implements the balance service contract as a proxy that does no work itself: each contract
 * method packs its operation name, request and response action identifiers, named and typed
 * arguments and expected return type into an ActionInfo. It then hands that to the synchronous
 * work function supplied at construction and casts the result. The static factory lets callers
 * create instances through CreateServiceProxyDelegate without naming this type.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IBalanceServiceProxy : IBalanceService, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;


        /// <summary>
        /// NewProxy is returned as a method group, so its parameter list of the synchronous and
        /// asynchronous work functions is the signature CreateServiceProxyDelegate must accept.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IBalanceServiceProxy(workFunc, workAsyncFunc);
        }


        /// <summary>
        /// Neither function is checked for null, so a null workFunc surfaces only when a contract
        /// method runs, as a NullReferenceException from Invoke.
        /// </summary>
        public IBalanceServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        #region IBalanceService members

        public ExchangeObject GetCurrentFluidBalanceForDataObject([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, [HiXClassId("METINGEN_FLDBSJA")] HiXObjectReference templateId, ServiceViewOptions viewOptions)
        {
            // Parameters are listed in declaration order with their declared types and current
            // values; the final constructor argument is passed as null.
            var actionInfo = new ActionInfo("GetCurrentFluidBalanceForDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetCurrentFluidBalanceForDataObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetCurrentFluidBalanceForDataObjectResponse", new []{new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)}, typeof(ExchangeObject), null);
            // A null result passes through the cast as null, while any non-null object that is not
            // an ExchangeObject throws InvalidCastException here.
            return (ExchangeObject) this._workFunc.Invoke(actionInfo);
        }
        public ExchangeObject GetFluidBalanceForDataObjectForLastXHours([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, [HiXClassId("METINGEN_FLDBSJA")] HiXObjectReference templateId, uint hours, ServiceViewOptions viewOptions)
        {
            // Hours is declared uint, so negative values cannot reach the work function; zero is
            // forwarded unchanged.
            var actionInfo = new ActionInfo("GetFluidBalanceForDataObjectForLastXHours", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetFluidBalanceForDataObjectForLastXHours", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetFluidBalanceForDataObjectForLastXHoursResponse", new []{new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("hours", typeof(uint), hours), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)}, typeof(ExchangeObject), null);
            return (ExchangeObject) this._workFunc.Invoke(actionInfo);
        }
        public ExchangeObject GetLastValidatedBalance([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, ServiceViewOptions viewOptions)
        {
            // The ActionInfo holds only the data object and view options, with no template
            // reference.
            var actionInfo = new ActionInfo("GetLastValidatedBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetLastValidatedBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetLastValidatedBalanceResponse", new []{new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)}, typeof(ExchangeObject), null);
            return (ExchangeObject) this._workFunc.Invoke(actionInfo);
        }
        /// <summary>
        /// This is the only method whose lone reference carries a HiXClassId attribute rather than
        /// DisableHiXClassIdValidation.
        /// </summary>
        public ExchangeObject GetValidatedBalance([HiXClassId("METINGEN_FLDBNCVD")] HiXObjectReference validatedFluidBalanceId, ServiceViewOptions viewOptions)
        {
            var actionInfo = new ActionInfo("GetValidatedBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetValidatedBalance", "http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceService/GetValidatedBalanceResponse", new []{new ActionParameterInfo("validatedFluidBalanceId", typeof(HiXObjectReference), validatedFluidBalanceId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)}, typeof(ExchangeObject), null);
            return (ExchangeObject) this._workFunc.Invoke(actionInfo);
        }

        #endregion
    }
}
