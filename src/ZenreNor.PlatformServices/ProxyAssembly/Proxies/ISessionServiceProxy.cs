/*
 * Synchronous proxy for ISessionService. CreateSession describes the call, its SessionData
 * argument and its expected HiXObjectReference result as an ActionInfo. It passes that to the
 * blocking work delegate from the constructor and casts the returned object back.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ISessionServiceProxy : global::ZenreNor.PlatformServices.Analytics.Contracts.ISessionService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{	
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
		
		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate for factories that create proxies from
		/// a delegate pair.
		/// </summary>
		public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			return new global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.ISessionServiceProxy.NewProxy);
		}

		public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.ISessionServiceProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// Keeps both delegates as passed; nothing is invoked or validated until CreateSession
		/// runs.
		/// </summary>
		public ISessionServiceProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference CreateSession(global::ZenreNor.PlatformServices.Analytics.Contracts.SessionData data)
		{
			// The action identifiers follow the contract namespace, service name and operation
			// name, with Response appended for the reply. They equal those in the async proxy.
			var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo
			(
				"CreateSession",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ISessionService/CreateSession",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ISessionService/CreateSessionResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("data", typeof(global::ZenreNor.PlatformServices.Analytics.Contracts.SessionData), data)},
				typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference),
				null
			);
			// Blocks the calling thread until the delegate returns, and exceptions from the
			// delegate reach the caller directly.
			var response = _workFunc.Invoke(actionInfo);
			// A non-null result of another type throws InvalidCastException here, so the delegate
			// must produce the result type named in the ActionInfo.
			return (global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference)response;
		}
	}

}
