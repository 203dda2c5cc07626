/*
 * Implements the task-based contract for patient core data by packaging each call into an
 * ActionInfo and awaiting the async work delegate given at construction. Each of the four methods
 * names itself with an Async suffix, while the request and response actions use the
 * ICoreDataService operation names. As a result, the actions match the ones the synchronous proxy
 * sends. Arguments are listed by name, declared type and value in signature order, and the awaited
 * object is cast to ExchangeCollection.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ICoreDataServiceAsyncProxy :
		ZenreNor.PlatformServices.CoreData.Contracts.ICoreDataServiceAsync,
		IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Receives each call's ActionInfo and yields a task whose result is the reply object;
		/// every method below awaits it.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Converts NewProxy to CreateServiceProxyDelegate; the delegate's parameters must stay
		/// compatible with NewProxy's.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ICoreDataServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public ICoreDataServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetCoreDataForPatientAsync(
			[HiXClassId("DOSSIER_KERNGROEP")]
			HiXObjectReference coreDataGroupId,
			ServiceQueryOptions options)
		{
			// The method name GetCoreDataForPatientAsync differs from the operation name
			// GetCoreDataForPatient used in both actions; the group reference goes first, then
			// options.
			ActionInfo ai = new ActionInfo(
				"GetCoreDataForPatientAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetCoreDataForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetCoreDataForPatientResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("coreDataGroupId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), coreDataGroupId),
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc.Invoke(ai).ConfigureAwait(false);
		}

		/// <summary>
		/// The group reference carries class id DOSSIER_KERNGROEP; coreDataObjectId has
		/// DisableHiXClassIdValidation and no class id, so it is not tied to one class.
		/// </summary>
		public async Task<ExchangeCollection> GetCoreDataForObjectAsync(
			[HiXClassId("DOSSIER_KERNGROEP")]
			HiXObjectReference coreDataGroupId,
			[DisableHiXClassIdValidation]
			HiXObjectReference coreDataObjectId,
			ServiceQueryOptions options)
		{
			// There are three parameter entries in signature order: group reference, object
			// reference, options. The two references share the declared type HiXObjectReference
			// and differ only by name.
			ActionInfo ai = new ActionInfo(
				"GetCoreDataForObjectAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetCoreDataForObject",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetCoreDataForObjectResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("coreDataGroupId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), coreDataGroupId),
					new ActionParameterInfo("coreDataObjectId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), coreDataObjectId),
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			// ConfigureAwait(false) avoids resuming on the caller's synchronization context before
			// the result is cast to ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc.Invoke(ai).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetTreatmentLimitationsForPatientAsync(ServiceQueryOptions options)
		{
			// Only options is sent; no patient or group argument is part of this call's
			// ActionInfo.
			ActionInfo ai = new ActionInfo(
				"GetTreatmentLimitationsForPatientAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetTreatmentLimitationsForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetTreatmentLimitationsForPatientResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc.Invoke(ai).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetPatientContextCoreDataForPatientAsync(ServiceQueryOptions options)
		{
			// Has the same shape as the treatment limitations call; only the operation name in the
			// method name and in both actions changes.
			ActionInfo ai = new ActionInfo(
				"GetPatientContextCoreDataForPatientAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetPatientContextCoreDataForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetPatientContextCoreDataForPatientResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)await this._workAsyncFunc.Invoke(ai).ConfigureAwait(false);
		}
	}
}
