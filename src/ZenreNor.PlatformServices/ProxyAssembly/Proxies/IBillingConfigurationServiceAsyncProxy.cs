/*
 * Forwards each call of the asynchronous billing configuration contract to a caller-supplied
 * delegate instead of doing the work itself. Each method packs its contract name, its request and
 * response action URIs, its arguments and its return type into an ActionInfo. It hands that
 * ActionInfo to the asynchronous work delegate and casts the object that comes back to the
 * declared return type. The delegates are fixed at construction, and the methods keep no other
 * state, so calls share nothing but those two delegates.
 */
using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System.Threading.Tasks;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements both the contract interface and IServiceProxy, so a factory can hand it out as
    /// either.
    /// </summary>
    public sealed class IBillingConfigurationServiceAsyncProxy : global::ZenreNor.PlatformServices.Billing.Contracts.IBillingConfigurationServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Returns the NewProxy method group, which compiles only while NewProxy's parameters and
        /// return type match CreateServiceProxyDelegate.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
            => new global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.IBillingConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);

        /// <summary>
        /// Both delegates are stored exactly as passed, so any object that shares them shares
        /// whatever state they capture.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Neither argument is checked, so a null asynchronous delegate surfaces only when a
        /// contract method is first called, as a NullReferenceException from the invocation.
        /// </summary>
        public IBillingConfigurationServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        public async global::System.Threading.Tasks.Task<bool> IsBillingAvailableAsync()
        {
            // The parameter array is empty because this call takes no arguments. The trailing
            // false differs from the null that the collection methods pass in the same position.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(@"IsBillingAvailableAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/IsBillingAvailable", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/IsBillingAvailableResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
            {
            },
            typeof(bool), false);
            // The boxed result is unboxed, so a null result throws NullReferenceException and a
            // result of any other type throws InvalidCastException. ConfigureAwait(false) means
            // the cast and return do not resume on the caller's captured context.
            return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetTemplateGroupsAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // The parameter name is a separate string literal, so renaming the C# parameter leaves
            // what the delegate receives unchanged.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(@"GetTemplateGroupsAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateGroups", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateGroupsResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
            {
                new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo(@"options", typeof (global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
            },
            typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // A reference cast lets a null result pass through as null, while a non-null object of
            // another type throws InvalidCastException.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetTemplateGroupsForReferenceAsync(
            [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidation]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference referenceId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Parameters go in the same order as the method signature. The attribute on
            // referenceId is not copied into ActionInfo; only the name, declared type and value
            // are.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(@"GetTemplateGroupsForReferenceAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateGroupsForReference", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateGroupsForReferenceResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
            {
                new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo(@"referenceId", typeof (global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), referenceId),
                new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo(@"options", typeof (global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
            },
            typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// The HiXClassId attribute sits only on the signature, and the value handed on is the
        /// reference as received.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetTemplateItemsAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(@"AMBULANT_VERRSJGR")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateGroupId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Like the other methods, the full action URIs are built from the contract name plus
            // the operation name without its Async suffix, and a Response suffix for the reply.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(@"GetTemplateItemsAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateItems", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateItemsResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]
            {
                new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo(@"templateGroupId", typeof (global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateGroupId),
                new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo(@"options", typeof (global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
            },
            typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Any exception or fault from the delegate's task propagates to the caller unchanged,
            // because nothing here catches it.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
