/*
 * Synchronous proxy for IPerformanceLoggingService. It packages LogActionMeasurements calls as
 * ActionInfo objects and executes them through the blocking work delegate given at construction.
 * NewProxyDelegate and NewProxy let a factory build it from the delegate pair.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IPerformanceLoggingServiceProxy : global::ZenreNor.PlatformServices.Analytics.Contracts.IPerformanceLoggingService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{	
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
		
		/// <summary>
		/// Wraps NewProxy in a CreateServiceProxyDelegate, so a factory can create this proxy
		/// without referring to the class by name.
		/// </summary>
		public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			return new global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.IPerformanceLoggingServiceProxy.NewProxy);
		}

		public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.IPerformanceLoggingServiceProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// Stores both delegates without validation. A null _workFunc throws NullReferenceException
		/// when LogActionMeasurements runs, and the exception goes straight to the caller.
		/// </summary>
		public IPerformanceLoggingServiceProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public void LogActionMeasurements([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("PERFLOG_SESSION")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference sessionId, int flushId, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.ActionMeasurement> measurements)
		{
			// Parameter entries keep the signature order sessionId, flushId, measurements, with
			// flushId boxed under typeof(int). The proxy passes the list as given, so an empty or
			// null list reaches the delegate as is.
			var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo
			(
				"LogActionMeasurements",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPerformanceLoggingService/LogActionMeasurements",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPerformanceLoggingService/LogActionMeasurementsResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("sessionId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), sessionId), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("flushId", typeof(int), flushId), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("measurements", typeof(global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.ActionMeasurement>), measurements)},
				typeof(void),
				null
			);
			// Blocks until the delegate returns. Its result is dropped because the declared result
			// type is void, and exceptions propagate straight to the caller.
			_workFunc.Invoke(actionInfo);
		}
	}

}
