/*
 * Implements the async and sync security token service contracts as proxies that do no work of
 * their own. Each operation packs an ActionInfo: the method name, request and reply action URIs,
 * its single argument with its declared type, the expected return type and a trailing null. It
 * hands that ActionInfo to a delegate supplied at construction and casts the untyped result back
 * to the contract's return type. The async proxy awaits the delegate that returns Task<object>,
 * and the sync proxy calls the delegate that returns object. Instances come from NewProxy, which
 * NewProxyDelegate exposes as a CreateServiceProxyDelegate factory.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using global::ZenreNor.PlatformServices.Shared.Utilities;
    using global::ZenreNor.PlatformServices.SecurityTokenService.Contracts;
    using global::System;
    using global::System.Threading.Tasks;

    /// <summary>
    /// Every method awaits _workAsyncFunc. The first ActionInfo argument carries the Async-suffixed
    /// method name, while the action URIs use the bare operation name, matching the Name given on
    /// each OperationContract of the async interface.
    /// </summary>
    public sealed class ISecurityTokenServiceAsyncProxy : ISecurityTokenServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Delegate that every async operation hands its ActionInfo to; the Task&lt;object&gt; it
        /// returns supplies the raw reply.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, which
        /// compiles only while NewProxy's signature fits that delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new ISecurityTokenServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates as given, without checks; they are the proxy's only state.
        /// </summary>
        public ISecurityTokenServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ServerHello> InitHandshakeAsync(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ClientHello clientHello)
        {
            // Example: the ActionInfo holds name InitHandshakeAsync, a request action ending in
            // /InitHandshake, a reply action ending in /InitHandshakeResponse, one parameter
            // clientHello typed ClientHello, and ServerHello as the expected return type.
            var info = new ActionInfo("InitHandshakeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/InitHandshake", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/InitHandshakeResponse", new ActionParameterInfo[] { new ActionParameterInfo("clientHello", typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ClientHello), clientHello) }, typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ServerHello), null);
            // ConfigureAwait(false) lets the continuation and cast run without returning to the
            // caller's synchronization context.
            var ret = await _workAsyncFunc(info).ConfigureAwait(false);
            // A null result casts to null; an object of another type throws InvalidCastException,
            // which surfaces through the returned task.
            return (global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ServerHello) ret;

        }

        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse> IssueAsync(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityToken request)
        {
            // Same packing as InitHandshakeAsync, with request as the only parameter and a reply
            // action ending in /IssueResponse.
            var info = new ActionInfo("IssueAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/Issue", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/IssueResponse", new ActionParameterInfo[] { new ActionParameterInfo("request", typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityToken), request) }, typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse), null);
            var ret = await _workAsyncFunc(info).ConfigureAwait(false);
            return (global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse) ret;

        }

        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse> GetTokenForContextFilterRoleAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ZISCON_INVCONROL")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference role)
        {
            // The parameter attributes repeat those on the interface. The role value, null
            // included, goes into the parameter info unchanged, alongside its declared type
            // HiXObjectReference.
            var info = new ActionInfo("GetTokenForContextFilterRoleAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/GetTokenForContextFilterRole", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/GetTokenForContextFilterRoleResponse", new ActionParameterInfo[] { new ActionParameterInfo("role", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), role) }, typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse), null);
            var ret = await _workAsyncFunc(info).ConfigureAwait(false);
            // A RequestSecurityTokenFormResponse, declared as a known derived type of the
            // response, also passes this cast.
            return (global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse) ret;

        }

        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityTokenResponse> CancelAsync(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityToken cancel)
        {
            // The CancelSecurityToken is passed through as is, so its EndSession value, true
            // unless set otherwise, reaches the delegate unchanged.
            var info = new ActionInfo("CancelAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/Cancel", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/CancelResponse", new ActionParameterInfo[] { new ActionParameterInfo("cancel", typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityToken), cancel) }, typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityTokenResponse), null);
            var ret = await _workAsyncFunc(info).ConfigureAwait(false);
            return (global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityTokenResponse) ret;

        }

    }

    /// <summary>
    /// Sync counterpart of the async proxy. Each method calls _workFunc directly, and ActionInfo
    /// names carry no Async suffix, while the action URIs are identical to the async proxy's.
    /// </summary>
    public sealed class ISecurityTokenServiceProxy : ISecurityTokenService, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Same factory pattern as the async proxy, producing an ISecurityTokenServiceProxy.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new ISecurityTokenServiceProxy(workFunc, workAsyncFunc);
        }

        public ISecurityTokenServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ServerHello InitHandshake(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ClientHello clientHello)
        {
            var info = new ActionInfo("InitHandshake", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/InitHandshake", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/InitHandshakeResponse", new ActionParameterInfo[] { new ActionParameterInfo("clientHello", typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ClientHello), clientHello) }, typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ServerHello), null);
            // Blocks the caller until the delegate returns, and any exception it throws propagates
            // straight out of InitHandshake.
            var ret = _workFunc(info);
            // A null result yields null; a result of another type throws InvalidCastException
            // here.
            return (global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.ServerHello) ret;
        }

        public global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse Issue(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityToken request)
        {
            var info = new ActionInfo("Issue", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/Issue", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/IssueResponse", new ActionParameterInfo[] { new ActionParameterInfo("request", typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityToken), request) }, typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse), null);
            var ret = _workFunc(info);
            return (global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse) ret;
        }

        public global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse GetTokenForContextFilterRole([global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameter(AllowNull = true), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassId("ZISCON_INVCONROL")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference role)
        {
            // The role is forwarded as given, null included, with HiXObjectReference recorded as
            // its type so the parameter info still carries the type when the value is null.
            var info = new ActionInfo("GetTokenForContextFilterRole", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/GetTokenForContextFilterRole", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/GetTokenForContextFilterRoleResponse", new ActionParameterInfo[] { new ActionParameterInfo("role", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), role) }, typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse), null);
            var ret = _workFunc(info);
            return (global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.RequestSecurityTokenResponse) ret;
        }

        public global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityTokenResponse Cancel(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityToken cancel)
        {
            // Reply action ends in /CancelResponse; the result is cast to
            // CancelSecurityTokenResponse, whose Result is a flags value.
            var info = new ActionInfo("Cancel", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/Cancel", "http://schemas.zenrenor.com/platformservices/servicecontract/ISecurityTokenService/CancelResponse", new ActionParameterInfo[] { new ActionParameterInfo("cancel", typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityToken), cancel) }, typeof(global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityTokenResponse), null);
            var ret = _workFunc(info);
            return (global::ZenreNor.PlatformServices.SecurityTokenService.Contracts.CancelSecurityTokenResponse) ret;
        }

    }

}

#pragma warning restore
