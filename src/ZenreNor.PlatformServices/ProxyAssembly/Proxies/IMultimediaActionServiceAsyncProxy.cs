#pragma warning disable CS1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaActionServiceAsyncProxy : global::ZenreNor.PlatformServices.MultiMedia.Contracts.IMultimediaActionServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// The method group NewProxy converts to CreateServiceProxyDelegate here, so NewProxy's
        /// signature must stay compatible with that delegate type.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Each call creates a new proxy bound to the given pair of delegates; nothing is cached
        /// between calls.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IMultimediaActionServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IMultimediaActionServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The parameter array mirrors the signature: one entry named "options" with declared type
        /// ServiceQueryOptions and the passed value, recorded even when that value is null.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyActionsAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyActionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaActionService/GetMyActions", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaActionService/GetMyActionsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context; the object the delegate completes with is cast to
            // ExchangeCollection, so a non-null result of any other type throws
            // InvalidCastException.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
	}
}

#pragma warning restore CS1591
