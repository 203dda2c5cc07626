/*
 * Implements the task-based configuration contract by turning each call into an ActionInfo and
 * awaiting the async work delegate supplied at construction. Each method records its own name, the
 * request and response actions of the ICoreDataConfigurationService contract, each argument's
 * name, declared type and value, and the expected return type. It then casts the awaited object to
 * that type. Factories reach NewProxy through NewProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ICoreDataConfigurationServiceAsyncProxy :
		ZenreNor.PlatformServices.CoreData.Contracts.ICoreDataConfigurationServiceAsync,
		IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// The method group NewProxy converts to CreateServiceProxyDelegate, so that delegate's
		/// signature must stay compatible with NewProxy's two work delegates and its IServiceProxy
		/// return.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ICoreDataConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public ICoreDataConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetCoreDataGroupsAsync(ServiceQueryOptions options)
		{
			// The method name keeps the Async suffix, while both actions use the operation name
			// GetCoreDataGroups, and the reply action appends Response.
			ActionInfo ai = new ActionInfo(
				"GetCoreDataGroupsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataConfigurationService/GetCoreDataGroups",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataConfigurationService/GetCoreDataGroupsResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			// ConfigureAwait(false) resumes without the caller's synchronization context; a result
			// of another type makes the cast throw InvalidCastException.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc.Invoke(ai).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetCoreDataGroupAsync(
			[HiXClassId("DOSSIER_KERNGROEP")]
			HiXObjectReference coreDataGroupReference,
			ServiceViewOptions options)
		{
			ActionInfo ai = new ActionInfo(
				"GetCoreDataGroupAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataConfigurationService/GetCoreDataGroup",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataConfigurationService/GetCoreDataGroupResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("coreDataGroupReference", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), coreDataGroupReference),
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null);

			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)await this._workAsyncFunc.Invoke(ai).ConfigureAwait(false);
		}
	}
}
