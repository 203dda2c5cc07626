/*
 * Implements IRoutingConfigurationService by turning each call into an ActionInfo description and
 * handing it to a work function supplied at construction, then casting the returned object to the
 * method's return type. The proxy holds no state beyond the two delegates and carries out no
 * action itself; the injected delegate decides how each action is performed. Instances come from
 * NewProxy, or from the delegate returned by NewProxyDelegate. Every interface method here runs
 * synchronously through the first delegate, and passes a last ActionInfo value that is false for
 * bool results and null for the others.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Routing.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    public sealed class IRoutingConfigurationServiceProxy
        : IRoutingConfigurationService, IServiceProxy
    {
        /// <summary>
        /// Synchronous work function that every method in this class calls; it receives the built
        /// ActionInfo and returns the raw result object, which the method then casts.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy as a CreateServiceProxyDelegate through method-group conversion, so a
        /// caller can hold a factory for this proxy without naming the class; NewProxy's signature
        /// has to match the delegate's for this to compile.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Forwards both delegates to the constructor and exposes the new proxy only as
        /// IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IRoutingConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores the delegates without checking them; a null workFunc is only noticed when a
        /// method invokes it, as a NullReferenceException.
        /// </summary>
        public IRoutingConfigurationServiceProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public bool CanSendEmail()
        {
            // With no arguments the parameter array is empty; the response URI is the request URI
            // with Response appended, a pattern every action in this class follows.
            var actionInfo = new ActionInfo(
                "CanSendEmail",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/CanSendEmail",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/CanSendEmailResponse",
                new ActionParameterInfo[] { },
                typeof(bool),
                false);
            var returnValue = _workFunc(actionInfo);
            // Unboxing needs the work function to return a boxed bool: a null result throws
            // NullReferenceException and any other type throws InvalidCastException.
            return (bool)returnValue;
        }
        public bool CanSendSms()
        {
            var actionInfo = new ActionInfo(
                "CanSendSms",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/CanSendSms",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/CanSendSmsResponse",
                new ActionParameterInfo[] { },
                typeof(bool),
                false);
            var returnValue = _workFunc(actionInfo);
            return (bool)returnValue;
        }
        public ExchangeCollection GetAddressTypes(
            ServiceQueryOptions options)
        {
            // The single ActionParameterInfo records the argument under the same name and declared
            // type as the C# parameter, together with its current value.
            var actionInfo = new ActionInfo(
                "GetAddressTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAddressTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAddressTypesResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                },
                typeof(ExchangeCollection),
                null);
            var returnValue = _workFunc(actionInfo);
            // A reference-type cast, so a null result passes through as null while an object of
            // another type throws InvalidCastException.
            return (ExchangeCollection)returnValue;
        }
        public string GetAnonymousCallPrefix()
        {
            var actionInfo = new ActionInfo(
                "GetAnonymousCallPrefix",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAnonymousCallPrefix",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAnonymousCallPrefixResponse",
                new ActionParameterInfo[] { },
                typeof(string),
                null);
            var returnValue = _workFunc(actionInfo);
            // A null from the work function is returned unchanged as a null string.
            return (string)returnValue;
        }
        public string GetPhoneCountryCode()
        {
            var actionInfo = new ActionInfo(
                "GetPhoneCountryCode",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetPhoneCountryCode",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetPhoneCountryCodeResponse",
                new ActionParameterInfo[] { },
                typeof(string),
                null);
            var returnValue = _workFunc(actionInfo);
            return (string)returnValue;
        }
        public ExchangeObject GetAddressType(
            [HiXClassId("ROUTEER_RADRTYPE")] HiXObjectReference adressTypeId,
            ServiceViewOptions options)
        {
            // Arguments are listed in signature order, and the recorded name keeps the parameter's
            // spelling adressTypeId exactly.
            var actionInfo = new ActionInfo(
                "GetAddressType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAddressType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAddressTypeResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("adressTypeId", typeof(HiXObjectReference), adressTypeId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
                },
                typeof(ExchangeObject),
                null);
            var returnValue = _workFunc(actionInfo);
            return (ExchangeObject)returnValue;
        }
    }
}
