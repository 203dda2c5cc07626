/*
 * Implements the synchronous core data contract. Each of the four methods builds an ActionInfo
 * with its own name, the ICoreDataService request and response actions, and its arguments by name,
 * declared type and value. It then calls the blocking work delegate given at construction and
 * casts the returned object to ExchangeCollection. The actions are the ones the async proxy sends,
 * so both proxies address the same service operations.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class ICoreDataServiceProxy :
		ZenreNor.PlatformServices.CoreData.Contracts.ICoreDataService,
		IServiceProxy
	{
		/// <summary>
		/// Receives each call's ActionInfo and returns the reply object synchronously; every method
		/// here invokes it.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Wraps the two delegates in a new proxy; this method is reached through NewProxyDelegate
		/// as a CreateServiceProxyDelegate.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ICoreDataServiceProxy(workFunc, workAsyncFunc);
		}

		public ICoreDataServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// The class id literal on coreDataGroupId must stay equal to
		/// CoreDataContractConstants.CoreDataGroup.ClassId used by the interface.
		/// </summary>
		public ExchangeCollection GetCoreDataForPatient(
			[HiXClassId("DOSSIER_KERNGROEP")]
			HiXObjectReference coreDataGroupId,
			ServiceQueryOptions options)
		{
			// Here the method name equals the operation name, whereas the async proxy appends
			// Async; the two actions are identical in both proxies.
			ActionInfo ai = new ActionInfo(
				"GetCoreDataForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetCoreDataForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetCoreDataForPatientResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("coreDataGroupId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), coreDataGroupId),
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(ai);
		}

		public ExchangeCollection GetCoreDataForObject(
			[HiXClassId("DOSSIER_KERNGROEP")]
			HiXObjectReference coreDataGroupId,
			[DisableHiXClassIdValidation]
			HiXObjectReference coreDataObjectId,
			ServiceQueryOptions options)
		{
			// The object reference is listed between the group reference and options, matching the
			// signature and the contract's parameter order.
			ActionInfo ai = new ActionInfo(
				"GetCoreDataForObject",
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

			// A reply object of a type other than ExchangeCollection makes this cast throw
			// InvalidCastException.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(ai);
		}

		public ExchangeCollection GetTreatmentLimitationsForPatient(ServiceQueryOptions options)
		{
			// Only options travels in the ActionInfo, because this operation takes no group or
			// patient argument.
			ActionInfo ai = new ActionInfo(
				"GetTreatmentLimitationsForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetTreatmentLimitationsForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetTreatmentLimitationsForPatientResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			// Returns the work delegate's result after the cast; exceptions thrown by the delegate
			// propagate to the caller unchanged.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(ai);
		}

		public ExchangeCollection GetPatientContextCoreDataForPatient(ServiceQueryOptions options)
		{
			// Has the same shape as the treatment limitations call; only the method name and the
			// action URIs differ.
			ActionInfo ai = new ActionInfo(
				"GetPatientContextCoreDataForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetPatientContextCoreDataForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/ICoreDataService/GetPatientContextCoreDataForPatientResponse",
				new ActionParameterInfo[]
				{
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
				},
				typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
				null);

			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)this._workFunc.Invoke(ai);
		}
	}
}
