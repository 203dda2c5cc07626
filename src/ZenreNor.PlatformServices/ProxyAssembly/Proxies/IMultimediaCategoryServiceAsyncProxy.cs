/*
 * Serves the asynchronous multimedia category contract with a single operation,
 * GetMyCategoryAsync, which describes the call as an ActionInfo and lets the stored asynchronous
 * work delegate produce the answer. Proxies are built through the static NewProxy factory or the
 * constructor, each holding its own pair of delegates.
 */
#pragma warning disable CS1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMultimediaCategoryServiceAsyncProxy : global::ZenreNor.PlatformServices.MultiMedia.Contracts.IMultimediaCategoryServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Returns NewProxy as a CreateServiceProxyDelegate, giving callers something to keep and
        /// invoke later to create proxies.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IMultimediaCategoryServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IMultimediaCategoryServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetMyCategoryAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The action is named after the method and lists one parameter, "options" of type
            // ServiceViewOptions, with ExchangeObject as the expected result type.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyCategoryAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaCategoryService/GetMyCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaCategoryService/GetMyCategoryResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // The delegate's untyped result is cast to ExchangeObject after the await;
            // ConfigureAwait(false) avoids resuming on the caller's synchronization context.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        /// <summary>
        /// Receives each ActionInfo this proxy builds; its task's result is what GetMyCategoryAsync
        /// returns after the cast.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
	}
}

#pragma warning restore CS1591
