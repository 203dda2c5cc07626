/*
 * Asynchronous proxy for ISessionServiceAsync. CreateSessionAsync wraps the SessionData argument
 * in an ActionInfo, awaits the asynchronous work delegate given at construction, and casts the
 * resulting object to a HiXObjectReference.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ISessionServiceAsyncProxy : global::ZenreNor.PlatformServices.Analytics.Contracts.ISessionServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{	
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
		
		public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			return new global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.ISessionServiceAsyncProxy.NewProxy);
		}

		/// <summary>
		/// NewProxyDelegate binds this method to CreateServiceProxyDelegate, so its parameter list
		/// must stay in step with that delegate.
		/// </summary>
		public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.ISessionServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
		public ISessionServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference> CreateSessionAsync(global::ZenreNor.PlatformServices.Analytics.Contracts.SessionData data)
		{
			// The first string carries the Async suffix, but the action identifiers name
			// ISessionService's CreateSession operation and its response, the same as the
			// synchronous proxy. The single parameter entry is data with its SessionData type.
			var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo
			(
				"CreateSessionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ISessionService/CreateSession",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ISessionService/CreateSessionResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("data", typeof(global::ZenreNor.PlatformServices.Analytics.Contracts.SessionData), data)},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference),
				null
			);
			// The delegate is invoked inside an async method, so even an exception thrown before
			// it returns a task ends up in the task this method returns. ConfigureAwait(false)
			// runs the cast below without the caller's synchronization context.
			var response = await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
			// A non-null result of any type other than HiXObjectReference makes this cast throw
			// InvalidCastException.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference)response;
		}
	}

}
