/*
 * Client proxy for ILivePerformanceTraceServiceAsync. It turns each call into an ActionInfo
 * description and hands it to an asynchronous work delegate supplied at construction. The static
 * NewProxyDelegate exposes NewProxy as a CreateServiceProxyDelegate, so a factory can build the
 * proxy from the two delegates without naming this type. Each method packs its arguments in
 * signature order as name, type and value entries, awaits the delegate's task and casts the
 * returned object to the contract's result type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ILivePerformanceTraceServiceAsyncProxy : global::ZenreNor.PlatformServices.Analytics.Contracts.ILivePerformanceTraceServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{	
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
		
		public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			// The method group converts only because NewProxy's two delegate parameters and its
			// IServiceProxy return type fit the delegate's signature. Changing NewProxy's
			// parameters breaks this line.
			return new global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.ILivePerformanceTraceServiceAsyncProxy.NewProxy);
		}

		public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.ILivePerformanceTraceServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// Both delegates are stored as given, with no null check. A null delegate surfaces only
		/// when a method invokes it, and because those methods are async the NullReferenceException
		/// arrives through the returned task.
		/// </summary>
		public ILivePerformanceTraceServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.LPTSession> FindSessionAsync()
		{
			// The first string is this method's name with its Async suffix. The two action
			// identifiers end in FindSession and FindSessionResponse, the same as in the
			// synchronous proxy, so both proxies reach one operation. The parameter array is empty
			// because FindSession takes no arguments.
			var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo
			(
				"FindSessionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ILivePerformanceTraceService/FindSession",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ILivePerformanceTraceService/FindSessionResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{},
				typeof(global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.LPTSession),
				null
			);
			// ConfigureAwait(false) lets the continuation run without the caller's synchronization
			// context.
			var response = await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
			// A null result casts to null, while any object that is not an LPTSession throws
			// InvalidCastException.
			return (global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.LPTSession)response;
		}

		public async global::System.Threading.Tasks.Task LogTraceAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="LPT_SESSION")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference session, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.ActivityModel> activities)
		{
			var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo
			(
				"LogTraceAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ILivePerformanceTraceService/LogTrace",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ILivePerformanceTraceService/LogTraceResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("session", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), session), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("activities", typeof(global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.ActivityModel>), activities)},
				typeof(void),
				null
			);
			// The declared result is typeof(void), so whatever the delegate's task yields is
			// discarded. Faults still propagate through the await.
			await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}
	}

}
