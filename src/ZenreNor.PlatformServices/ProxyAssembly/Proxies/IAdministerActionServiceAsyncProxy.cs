/*
 * Asynchronous client for the single administer-action lookup. GetAdministerActionByIdAsync builds
 * an ActionInfo from the action reference and view options, awaits the async delegate given at
 * construction and casts its object result to ExchangeObject. The factory, constructor and fields
 * follow the same layout as the draft-service proxy.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IAdministerActionService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IAdministerActionServiceAsyncProxy : ZenreNor.PlatformServices.Medication.Contracts.IAdministerActionServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Delegates fixed at construction; nothing here checks them for null.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IAdministerActionServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public IAdministerActionServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Takes a finished administer-action reference, not a draft. The result is null if the
		/// delegate returns null, and InvalidCastException is thrown for any other value that is
		/// not an ExchangeObject.
		/// </summary>
		public async Task<ExchangeObject> GetAdministerActionByIdAsync(HiXObjectReference administerAction, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetAdministerActionByIdAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionService/GetAdministerActionById",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IAdministerActionService/GetAdministerActionByIdResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administerAction", typeof(HiXObjectReference), administerAction), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
