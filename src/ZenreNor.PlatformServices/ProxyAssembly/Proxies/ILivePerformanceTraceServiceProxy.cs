/*
 * Synchronous proxy for ILivePerformanceTraceService. Each call builds an ActionInfo holding the
 * operation name, its request and response action identifiers, its arguments as name, type and
 * value entries, and the expected result type. It then runs that ActionInfo through the blocking
 * work delegate passed to the constructor. NewProxyDelegate hands NewProxy to a factory as a
 * CreateServiceProxyDelegate, and results come back as object and are cast to the contract type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ILivePerformanceTraceServiceProxy : global::ZenreNor.PlatformServices.Analytics.Contracts.ILivePerformanceTraceService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{	
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
		
		public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			return new global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.ILivePerformanceTraceServiceProxy.NewProxy);
		}

		public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.ILivePerformanceTraceServiceProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// Both delegates are stored as passed, without checks. A null _workFunc throws
		/// NullReferenceException directly from FindSession or LogTrace rather than here.
		/// </summary>
		public ILivePerformanceTraceServiceProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.LPTSession FindSession()
		{
			// The action identifiers are built from the contract namespace, the service name
			// ILivePerformanceTraceService and the operation name, with a Response suffix for the
			// reply. They match the async proxy's strings for the same operation.
			var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo
			(
				"FindSession",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ILivePerformanceTraceService/FindSession",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ILivePerformanceTraceService/FindSessionResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{},
				typeof(global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.LPTSession),
				null
			);
			// Runs on the calling thread until the delegate returns, and exceptions from it
			// propagate straight to the caller.
			var response = _workFunc.Invoke(actionInfo);
			// A null result passes through as a null session, while a result of any other type
			// throws InvalidCastException.
			return (global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.LPTSession)response;
		}

		public void LogTrace([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="LPT_SESSION")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference session, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.ActivityModel> activities)
		{
			// Parameter entries follow the method's order, session then activities. Each entry
			// names its declared type, so a null argument still carries its type.
			var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo
			(
				"LogTrace",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ILivePerformanceTraceService/LogTrace",
				"http://schemas.zenrenor.example/platformservices/servicecontract/ILivePerformanceTraceService/LogTraceResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("session", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), session), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("activities", typeof(global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.Performance.ActivityModel>), activities)},
				typeof(void),
				null
			);
			// The return value is ignored, which matches the typeof(void) result type declared
			// above.
			_workFunc.Invoke(actionInfo);
		}
	}

}
