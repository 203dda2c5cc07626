/*
 * Asynchronous proxy for IPerformanceLoggingServiceAsync. LogActionMeasurementsAsync describes the
 * call as an ActionInfo and awaits the asynchronous work delegate supplied at construction.
 * NewProxyDelegate lets a factory create instances from the two delegates through NewProxy.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IPerformanceLoggingServiceAsyncProxy : global::ZenreNor.PlatformServices.Analytics.Contracts.IPerformanceLoggingServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{	
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
		
		public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			return new global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.IPerformanceLoggingServiceAsyncProxy.NewProxy);
		}

		/// <summary>
		/// Returns the new proxy typed as IServiceProxy, which is what lets NewProxyDelegate bind
		/// to this method.
		/// </summary>
		public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new global::ZenreNor.PlatformServices.ProxyAssembly.Proxies.IPerformanceLoggingServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// A null delegate is accepted here and fails only when LogActionMeasurementsAsync invokes
		/// it, with the exception captured in the returned task.
		/// </summary>
		public IPerformanceLoggingServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		public async global::System.Threading.Tasks.Task LogActionMeasurementsAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("PERFLOG_SESSION")]global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference sessionId, int flushId, global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.ActionMeasurement> measurements)
		{
			// The method is named LogActionMeasurementsAsync, but the action identifiers name
			// IPerformanceLoggingService's LogActionMeasurements operation, as the contract's Name
			// settings do. It therefore reaches the same operation as the synchronous proxy. The
			// flushId entry is boxed with typeof(int).
			var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo
			(
				"LogActionMeasurementsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPerformanceLoggingService/LogActionMeasurements",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IPerformanceLoggingService/LogActionMeasurementsResponse",
				new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[]{new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("sessionId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), sessionId), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("flushId", typeof(int), flushId), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("measurements", typeof(global::System.Collections.Generic.List<global::ZenreNor.PlatformServices.Analytics.Contracts.ActionMeasurement>), measurements)},
				typeof(void),
				null
			);
			// The delegate's result is not read because the declared result type is typeof(void).
			// ConfigureAwait(false) means completion does not need the caller's synchronization
			// context, and any fault in the delegate's task is rethrown here.
			await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}
	}

}
