/*
 * Implements the asynchronous routing-service contract as a forwarding proxy for patient-contact,
 * contact, user and current-patient routing addresses. Each method builds an ActionInfo describing
 * the call and hands it to the work delegate given to the constructor. The descriptor holds the
 * call's name, request and response action identifiers, its arguments as name, type and value, and
 * the expected result type. Once the delegate's task completes, the method casts the boxed result
 * back. Reads return ExchangeCollection or ExchangeObject, and updates return
 * ExchangeObjectWithStatus<PostObjectStatus>. The class keeps only the two delegates, set once,
 * and needs no call order.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Routing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IRoutingServiceAsyncProxy : IRoutingServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every method here goes through this delegate: it receives the finished descriptor and
        /// yields the result as object for the method to cast. It is stored without a null check,
        /// so a missing delegate surfaces only when a method first invokes it.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Converts the NewProxy method group to CreateServiceProxyDelegate, whose signature must
        /// therefore match NewProxy's two delegate parameters and IServiceProxy result.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IRoutingServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Both delegates are kept for the proxy's lifetime. The fields are readonly, so they
        /// cannot be swapped after construction.
        /// </summary>
        public IRoutingServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetPatientContactAddressesAsync(ServiceQueryOptions options)
        {
            // Collection queries carry a one-element array holding options and name
            // ExchangeCollection as the expected type. The last constructor argument is null
            // throughout this class.
            var actionDescriptor = new ActionInfo("GetPatientContactAddressesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetPatientContactAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetPatientContactAddressesResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);

            // ConfigureAwait(false) lets the continuation run off the caller's synchronization
            // context. Code that blocks on the returned task from such a context therefore does
            // not deadlock waiting for this method to resume.
            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            // The cast relies on the delegate's result type. Null passes through as a null
            // collection, and any object that is not an ExchangeCollection throws
            // InvalidCastException.
            return (ExchangeCollection)result;
        }

        public async Task<ExchangeObject> GetPatientContactAddressAsync([HiXClassIdAttribute("ROUTEER_RADRES")] HiXObjectReference patientContactAddressId, ServiceViewOptions options)
        {
            // Single-object reads send two entries, the identifier first and the view options
            // second. The class-id attribute on patientContactAddressId is not read in this body;
            // only the parameter's name, declared type and value go into the descriptor.
            var actionDescriptor = new ActionInfo("GetPatientContactAddressAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetPatientContactAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetPatientContactAddressResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("patientContactAddressId", typeof(HiXObjectReference), patientContactAddressId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeObject)result;
        }

        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientContactAddressesAsync([HiXClassIdAttribute("ROUTEER_RADRES")] HiXObjectReference patientContactAddressId, PostValues postValues, ServiceViewOptions options)
        {
            // Updates send three entries: the identifier, the PostValues to write and the view
            // options. The cast below succeeds only if the delegate returns
            // ExchangeObjectWithStatus<PostObjectStatus> itself, matching the type named here.
            var actionDescriptor = new ActionInfo("UpdatePatientContactAddressesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdatePatientContactAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdatePatientContactAddressesResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("patientContactAddressId", typeof(HiXObjectReference), patientContactAddressId),
                new ActionParameterInfo("postValues", typeof(PostValues), postValues),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            // Any exception thrown by the delegate, whether synchronously or from its task, is
            // captured in this method's task and rethrown to whoever awaits it.
            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeObjectWithStatus<PostObjectStatus>)result;
        }

        public async Task<ExchangeCollection> GetContactRoutingAddressesAsync([DisableHiXClassIdValidationAttribute, HiXParameterAttribute(AllowNull = true)] HiXObjectReference contactId, ServiceQueryOptions options)
        {
            // contactId carries DisableHiXClassIdValidationAttribute and
            // HiXParameterAttribute(AllowNull = true), but this body reads neither. A null
            // contactId is forwarded into the descriptor as a null value like any other.
            var actionDescriptor = new ActionInfo("GetContactRoutingAddressesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetContactRoutingAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetContactRoutingAddressesResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("contactId", typeof(HiXObjectReference), contactId),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeCollection)result;
        }

        public async Task<ExchangeObject> GetContactRoutingAddressAsync([DisableHiXClassIdValidationAttribute, HiXParameterAttribute(AllowNull = true)] HiXObjectReference contactId, [HiXClassIdAttribute("ROUTEER_RADRES")] HiXObjectReference routingAddressId, ServiceViewOptions options)
        {
            // Three entries in signature order. With a null contactId and a given
            // routingAddressId, the array is (contactId, HiXObjectReference, null),
            // (routingAddressId, HiXObjectReference, the reference) and (options,
            // ServiceViewOptions, the options).
            var actionDescriptor = new ActionInfo("GetContactRoutingAddressAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetContactRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetContactRoutingAddressResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("contactId", typeof(HiXObjectReference), contactId),
                new ActionParameterInfo("routingAddressId", typeof(HiXObjectReference), routingAddressId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeObject)result;
        }

        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateContactRoutingAddressAsync([DisableHiXClassIdValidationAttribute, HiXParameterAttribute(AllowNull = true)] HiXObjectReference contactId, [HiXClassIdAttribute("ROUTEER_RADRES"), HiXParameterAttribute(AllowNull = true)] HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options)
        {
            // This is the widest call in the class, with four entries: contactId,
            // routingAddressId, postValues and options. Both identifiers are marked AllowNull =
            // true, and either can reach the descriptor as null because values are copied in
            // unchanged.
            var actionDescriptor = new ActionInfo("UpdateContactRoutingAddressAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateContactRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateContactRoutingAddressResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("contactId", typeof(HiXObjectReference), contactId),
                new ActionParameterInfo("routingAddressId", typeof(HiXObjectReference), routingAddressId),
                new ActionParameterInfo("postValues", typeof(PostValues), postValues),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            // An object of any other type, including a status wrapper with a different type
            // argument, throws InvalidCastException here.
            return (ExchangeObjectWithStatus<PostObjectStatus>)result;
        }

        public async Task<ExchangeCollection> GetUserRoutingAddressesAsync(ServiceQueryOptions options)
        {
            // User routing queries take only options, so the descriptor carries no identifier of
            // the user.
            var actionDescriptor = new ActionInfo("GetUserRoutingAddressesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetUserRoutingAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetUserRoutingAddressesResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeCollection)result;
        }

        public async Task<ExchangeObject> GetUserRoutingAddressAsync([HiXClassIdAttribute("ROUTEER_RADRES")] HiXObjectReference routingAddressId, ServiceViewOptions options)
        {
            // Same two-entry layout as the other single-address reads: routingAddressId, then
            // options, with ExchangeObject expected.
            var actionDescriptor = new ActionInfo("GetUserRoutingAddressAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetUserRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetUserRoutingAddressResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("routingAddressId", typeof(HiXObjectReference), routingAddressId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeObject)result;
        }

        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateUserRoutingAddressAsync([HiXClassIdAttribute("ROUTEER_RADRES"), HiXParameterAttribute(AllowNull = true)] HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options)
        {
            // Unlike the matching read above, routingAddressId here is also marked AllowNull =
            // true. The descriptor still receives whatever value the caller passes.
            var actionDescriptor = new ActionInfo("UpdateUserRoutingAddressAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateUserRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateUserRoutingAddressResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("routingAddressId", typeof(HiXObjectReference), routingAddressId),
                new ActionParameterInfo("postValues", typeof(PostValues), postValues),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeObjectWithStatus<PostObjectStatus>)result;
        }

        public async Task<ExchangeCollection> GetCurrentPatientRoutingAddressesAsync(ServiceQueryOptions options)
        {
            // Same one-entry options layout as the user query, differing only in method name and
            // action identifiers. No patient identifier is passed.
            var actionDescriptor = new ActionInfo("GetCurrentPatientRoutingAddressesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetCurrentPatientRoutingAddresses", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetCurrentPatientRoutingAddressesResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeCollection)result;
        }

        public async Task<ExchangeObject> GetCurrentPatientRoutingAddressAsync([HiXClassIdAttribute("ROUTEER_RADRES")] HiXObjectReference routingAddressId, ServiceViewOptions options)
        {
            // Two entries, routingAddressId then options, with ExchangeObject expected. A null
            // result is returned as null by the cast below.
            var actionDescriptor = new ActionInfo("GetCurrentPatientRoutingAddressAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetCurrentPatientRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/GetCurrentPatientRoutingAddressResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("routingAddressId", typeof(HiXObjectReference), routingAddressId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            return (ExchangeObject)result;
        }

        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateCurrentPatientRoutingAddressAsync([HiXClassIdAttribute("ROUTEER_RADRES"), HiXParameterAttribute(AllowNull = true)] HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options)
        {
            // Three entries in signature order: routingAddressId, postValues, then options.
            // ExchangeObjectWithStatus<PostObjectStatus> is named as the expected result.
            var actionDescriptor = new ActionInfo("UpdateCurrentPatientRoutingAddressAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateCurrentPatientRoutingAddress", "http://schemas.zenrenor.com/platformservices/servicecontract/IRoutingService/UpdateCurrentPatientRoutingAddressResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("routingAddressId", typeof(HiXObjectReference), routingAddressId),
                new ActionParameterInfo("postValues", typeof(PostValues), postValues),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);

            var result = await _workAsyncFunc(actionDescriptor).ConfigureAwait(continueOnCapturedContext: false);
            // Null is returned as null, while any result that is not
            // ExchangeObjectWithStatus<PostObjectStatus> throws InvalidCastException.
            return (ExchangeObjectWithStatus<PostObjectStatus>)result;
        }
    }
}
