/*
 * Forwards the single interface call to the injected asynchronous work function and converts its
 * result. The call is described as an ActionInfo that holds the operation name, the request and
 * response action URIs, an empty parameter list and a Boolean result type.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IResourcePlanningConfigurationServiceAsyncProxy : IResourcePlanningConfigurationServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Returns the NewProxy method group as a CreateServiceProxyDelegate, so callers can build
		/// proxies without naming this type.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IResourcePlanningConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		private readonly Func<ActionInfo, object> _workFunc;

		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public IResourcePlanningConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;

			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<System.Boolean> IsNonClientAcitivtyMutationEnabledAsync()
		{
			var actionInfo = new ActionInfo("IsNonClientAcitivtyMutationEnabledAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningConfigurationService/IsNonClientAcitivtyMutationEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningConfigurationService/IsNonClientAcitivtyMutationEnabledResponse", new ActionParameterInfo[]{}, typeof(System.Boolean), false);
			// The awaited object is unboxed to bool, so a null or non-Boolean result throws at the
			// cast. ConfigureAwait(false) lets the method continue without the captured context.
			return (System.Boolean)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
