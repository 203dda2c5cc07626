/*
 * Implements the asynchronous routing-configuration contract as a proxy that does no work itself.
 * Each method packs its call into an ActionInfo descriptor, awaits the delegate supplied at
 * construction, and casts the boxed result back to its return type. The descriptor holds the
 * method name, request and response action identifiers, the parameters as name, type and value,
 * and the expected result type. Instances hold nothing but the two delegates.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Routing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IRoutingConfigurationServiceAsyncProxy : IRoutingConfigurationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every method in this class routes through this delegate. It is stored without a null
        /// check, so a null delegate only shows up as an exception at the first call.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy as a method group, so CreateServiceProxyDelegate must match its shape
        /// of two work delegates in and an IServiceProxy out. Holders of that delegate can then
        /// create proxies without naming this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IRoutingConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IRoutingConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<bool> CanSendEmailAsync()
        {
            // No-argument calls pass an empty parameter array, not null. The final argument is
            // false for the two bool-returning calls and null for the rest.
            var actionDescriptor = new ActionInfo("CanSendEmailAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/CanSendEmail", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/CanSendEmailResponse", new ActionParameterInfo[]
            {
            }, typeof(bool), false);

            // ConfigureAwait(false) resumes without the captured synchronization context, so a
            // caller that blocks on the task from such a context does not deadlock on this
            // continuation.
            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            // Unboxing cast: a null result throws NullReferenceException and any value other than
            // a boxed bool throws InvalidCastException.
            return (bool)result;
        }

        public async Task<bool> CanSendSmsAsync()
        {
            var actionDescriptor = new ActionInfo("CanSendSmsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/CanSendSms", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/CanSendSmsResponse", new ActionParameterInfo[]
            {
            }, typeof(bool), false);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (bool)result;
        }

        public async Task<ExchangeCollection> GetAddressTypesAsync(ServiceQueryOptions options)
        {
            // One entry, options, carries its declared type and the caller's value, which is
            // forwarded even when it is null. ExchangeCollection is named as the expected result.
            var actionDescriptor = new ActionInfo("GetAddressTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAddressTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAddressTypesResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            // For reference-type results the cast passes null through to the caller, while an
            // object of an unrelated type throws InvalidCastException.
            return (ExchangeCollection)result;
        }

        public async Task<string> GetAnonymousCallPrefixAsync()
        {
            var actionDescriptor = new ActionInfo("GetAnonymousCallPrefixAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAnonymousCallPrefix", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAnonymousCallPrefixResponse", new ActionParameterInfo[]
            {
            }, typeof(string), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (string)result;
        }

        public async Task<string> GetPhoneCountryCodeAsync()
        {
            var actionDescriptor = new ActionInfo("GetPhoneCountryCodeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetPhoneCountryCode", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetPhoneCountryCodeResponse", new ActionParameterInfo[]
            {
            }, typeof(string), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (string)result;
        }

        public async Task<ExchangeObject> GetAddressTypeAsync([HiXClassIdAttribute("ROUTEER_RADRTYPE")] HiXObjectReference adressTypeId, ServiceViewOptions options)
        {
            // Entries follow signature order, adressTypeId then options. Their name strings match
            // the C# parameter names. The class-id attribute on adressTypeId is not read here, and
            // only name, type and value reach the descriptor.
            var actionDescriptor = new ActionInfo("GetAddressTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAddressType", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingConfigurationService/GetAddressTypeResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("adressTypeId", typeof(HiXObjectReference), adressTypeId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeObject)result;
        }
    }
}
