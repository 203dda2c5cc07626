/*
 * Implements the synchronous configuration contract. Each call is described as an ActionInfo and
 * passed to the blocking work delegate given at construction, and the returned object is cast to
 * the contract's result type. Method names, actions and parameter names match the contract
 * operations one for one; the async delegate is stored alongside.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ICoreDataConfigurationServiceProxy :
		ZenreNor.PlatformServices.CoreData.Contracts.ICoreDataConfigurationService,
		IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Passes both delegates straight to the constructor; NewProxyDelegate exposes this method
		/// to factories as a CreateServiceProxyDelegate.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ICoreDataConfigurationServiceProxy(workFunc, workAsyncFunc);
		}

		public ICoreDataConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		public ExchangeCollection GetCoreDataGroups(ServiceQueryOptions options)
		{
			// The request action is the contract namespace, the contract name and the operation
			// name joined by slashes; the reply action adds Response.
			ActionInfo ai = new ActionInfo(
				"GetCoreDataGroups",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataConfigurationService/GetCoreDataGroups",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataConfigurationService/GetCoreDataGroupsResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			// The delegate returns synchronously, and its object result is cast, so a reply of
			// another type throws InvalidCastException.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(ai);
		}

		/// <summary>
		/// The class id literal repeats CoreDataContractConstants.CoreDataGroup.ClassId from the
		/// interface and must stay equal to it.
		/// </summary>
		public ExchangeObject GetCoreDataGroup(
			[HiXClassId("DOSSIER_KERNGROEP")]
			HiXObjectReference coreDataGroupReference,
			ServiceViewOptions options)
		{
			ActionInfo ai = new ActionInfo(
				"GetCoreDataGroup",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataConfigurationService/GetCoreDataGroup",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataConfigurationService/GetCoreDataGroupResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("coreDataGroupReference", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), coreDataGroupReference),
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
				null);

			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)this._workFunc.Invoke(ai);
		}
	}
}
