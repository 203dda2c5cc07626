/*
 * Exposes a radiology configuration service contract as an object whose methods each turn a call
 * into a description of that call and hand it to a delegate supplied at construction. Each async
 * method packs its operation name, request and response action URIs, named and typed arguments and
 * expected result type into an ActionInfo. It then awaits the shared async delegate with that
 * ActionInfo and casts the returned object to the contract's result type. The proxy holds no state
 * beyond the two delegates, so one instance can serve calls in any order. Instances come from
 * NewProxy, either directly or through the delegate that NewProxyDelegate returns.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System;
	using System.Threading.Tasks;
	using ZenreNor.PlatformServices.Shared.Utilities;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Radiology.Contracts;
	
	/// <summary>
	/// Implements both the contract and IServiceProxy, so callers can use it as the service itself
	/// while a factory handles it as a generic proxy.
	/// </summary>
	public sealed class IRadiologyConfigurationServiceAsyncProxy: IRadiologyConfigurationServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Both delegates are fixed at construction and never reassigned. The asynchronous contract
		/// methods below route through _workAsyncFunc, which receives the ActionInfo and yields the
		/// result as a plain object for the method to cast.
		/// </summary>
		private readonly Func<ActionInfo, Object> _workFunc;
		private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
		
		/// <summary>
		/// Returns NewProxy converted to a CreateServiceProxyDelegate. This compiles only while
		/// NewProxy's parameter list and return type match that delegate type, and it lets a caller
		/// build proxies without referencing this class.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		/// <summary>
		/// Passes both delegates straight to the constructor and returns the new instance typed as
		/// IServiceProxy.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
		{
			return new IRadiologyConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// Neither delegate is checked for null. A null async delegate only surfaces when a
		/// contract method invokes it: the NullReferenceException is then stored in that method's
		/// returned task rather than thrown here.
		/// </summary>
		public IRadiologyConfigurationServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		/// <summary>
		/// Every method follows the same pattern. The first ActionInfo argument is the C# method
		/// name with its Async suffix, while the two URIs carry the operation name without that
		/// suffix, and the second URI ends in Response. List queries like this one take
		/// ServiceQueryOptions and expect an ExchangeCollection.
		/// </summary>
		public async Task<ExchangeCollection> GetExaminationStatussesAsync(ServiceQueryOptions options)
		{
			// The array holds one ActionParameterInfo per method argument, in signature order,
			// giving its name, declared type and value; here that is just options. The fifth
			// argument records the result type that the cast below expects.
			var info = new ActionInfo("GetExaminationStatussesAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatusses", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatussesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			// ConfigureAwait(false) lets the continuation, and so the cast, run on whichever
			// thread completes the task instead of a captured synchronization context. This avoids
			// deadlocks when a caller blocks on the task from such a context. A result of another
			// type throws InvalidCastException, which faults the returned task.
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Takes a collection reference as a filter alongside the query options. The HiXClassId
		/// attribute sits on the signature only, and the body passes the reference on unchanged.
		/// </summary>
		public async Task<ExchangeCollection> GetExaminationStatussesForAsync([HiXClassId("RONTGEN_ONDZSTATUS")]HiXCollectionReference statusses, ServiceQueryOptions options)
		{
			// Two entries, statusses first and options second, matching the declared argument
			// order.
			var info = new ActionInfo("GetExaminationStatussesForAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatussesFor", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatussesForResponse", new ActionParameterInfo[] { new ActionParameterInfo("statusses", typeof(HiXCollectionReference), statusses), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Single-object lookups take a HiXObjectReference and ServiceViewOptions instead of query
		/// options. They cast the result to ExchangeObject rather than ExchangeCollection.
		/// </summary>
		public async Task<ExchangeObject> GetExaminationStatusAsync([HiXClassId("RONTGEN_ONDZSTATUS")]HiXObjectReference statusCode, ServiceViewOptions options)
		{
			// A null statusCode or options is not rejected here. It goes into the ActionInfo as a
			// null value, while the declared type is still recorded through typeof.
			var info = new ActionInfo("GetExaminationStatusAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatus", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetExaminationStatusResponse", new ActionParameterInfo[] { new ActionParameterInfo("statusCode", typeof(HiXObjectReference), statusCode), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)  }, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Looks up one definition by reference. The same class id appears on the definitionId
		/// parameters of the four ByFunctionRequestDefinition queries further down.
		/// </summary>
		public async Task<ExchangeObject> GetRadiologyRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")]HiXObjectReference definitionId, ServiceViewOptions options)
		{
			var info = new ActionInfo("GetRadiologyRequestDefinitionAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetRadiologyRequestDefinition", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetRadiologyRequestDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)  }, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Options is the only argument, so the parameter array has a single entry.
		/// </summary>
		public async Task<ExchangeCollection> GetFunctionRequestLocationsAsync(ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestLocationsAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestLocations", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestLocationsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// This method and the next one use the same locationId parameter name and types. Their
		/// HiXClassId attributes name different classes, and they map to different operation URIs.
		/// </summary>
		public async Task<ExchangeObject> GetFunctionRequestLocationAsync([HiXClassId("RONTGEN_RONTLOC")]HiXObjectReference locationId, ServiceViewOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestLocationAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestLocation", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestLocationResponse", new ActionParameterInfo[] { new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)  }, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Only the class id attribute and the action strings distinguish this method from the
		/// previous one.
		/// </summary>
		public async Task<ExchangeObject> GetFunctionRequestCentralLocationAsync([HiXClassId("CSZISLIB_LOCATION")]HiXObjectReference locationId, ServiceViewOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestCentralLocationAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestCentralLocation", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestCentralLocationResponse", new ActionParameterInfo[] { new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)  }, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Returns the collection related to one definition. The definition reference comes first
		/// and options second, both in the signature and in the parameter array.
		/// </summary>
		public async Task<ExchangeCollection> GetLocationsByFunctionRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")]HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetLocationsByFunctionRequestDefinitionAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetLocationsByFunctionRequestDefinition", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetLocationsByFunctionRequestDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Differs from the previous query only in its operation name and URIs. The parameter
		/// names, types and result type are the same.
		/// </summary>
		public async Task<ExchangeCollection> GetCentralLocationsByFunctionRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")]HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetCentralLocationsByFunctionRequestDefinitionAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetCentralLocationsByFunctionRequestDefinition", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetCentralLocationsByFunctionRequestDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Follows the same options-only shape as GetFunctionRequestLocationsAsync.
		/// </summary>
		public async Task<ExchangeCollection> GetFunctionRequestMobilitiesAsync(ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestMobilitiesAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestMobilities", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestMobilitiesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// mobilityId is recorded under that exact name in the parameter entry.
		/// </summary>
		public async Task<ExchangeObject> GetFunctionRequestMobilityAsync([HiXClassId("ZISLIB_MOBILITEIT")]HiXObjectReference mobilityId, ServiceViewOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestMobilityAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestMobility", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestMobilityResponse", new ActionParameterInfo[] { new ActionParameterInfo("mobilityId", typeof(HiXObjectReference), mobilityId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)  }, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Its URIs carry the operation name GetFunctionRequestClinicalStatusses.
		/// </summary>
		public async Task<ExchangeCollection> GetFunctionRequestClinicalStatussesAsync(ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestClinicalStatussesAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClinicalStatusses", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClinicalStatussesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Scoped to a definition, with the same definitionId class id as the other
		/// definition-scoped queries.
		/// </summary>
		public async Task<ExchangeCollection> GetClinicalStatussesByFunctionRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")]HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetClinicalStatussesByFunctionRequestDefinitionAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetClinicalStatussesByFunctionRequestDefinition", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetClinicalStatussesByFunctionRequestDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Single lookup by reference, using view options.
		/// </summary>
		public async Task<ExchangeObject> GetFunctionRequestClinicalStatusAsync([HiXClassId("CSZISLIB_KLINPOLI")]HiXObjectReference clinicalStatusId, ServiceViewOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestClinicalStatusAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClinicalStatus", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClinicalStatusResponse", new ActionParameterInfo[] { new ActionParameterInfo("clinicalStatusId", typeof(HiXObjectReference), clinicalStatusId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)  }, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		public async Task<ExchangeCollection> GetFunctionRequestClassificationsAsync(ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestClassificationsAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClassifications", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClassificationsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Classifications scoped to one definition reference.
		/// </summary>
		public async Task<ExchangeCollection> GetClassificationsByFunctionRequestDefinitionAsync([HiXClassId("RONTGEN_RONTAADF")]HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetClassificationsByFunctionRequestDefinitionAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetClassificationsByFunctionRequestDefinition", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetClassificationsByFunctionRequestDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		public async Task<ExchangeObject> GetFunctionRequestClassificationAsync([HiXClassId("RONTGEN_RONTCLAS")]HiXObjectReference classificationId, ServiceViewOptions options)
		{
			var info = new ActionInfo("GetFunctionRequestClassificationAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClassification", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionRequestClassificationResponse", new ActionParameterInfo[] { new ActionParameterInfo("classificationId", typeof(HiXObjectReference), classificationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)  }, typeof(ExchangeObject), null);
			return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		public async Task<ExchangeCollection> GetFunctionDepartmentsAsync(ServiceQueryOptions options)
		{
			var info = new ActionInfo("GetFunctionDepartmentsAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionDepartments", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionDepartmentsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)  }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
		
		/// <summary>
		/// Last of the contract methods. Like the others, it awaits the same delegate and differs
		/// only in the strings and types it records.
		/// </summary>
		public async Task<ExchangeObject> GetFunctionDepartmentAsync([HiXClassId("FUNCTIE_FUNCAFD")]HiXObjectReference departmentId, ServiceViewOptions options)
		{
			var info = new ActionInfo("GetFunctionDepartmentAsync", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionDepartment", "http://schemas.example/platformservices/servicecontract/IRadiologyConfigurationService/GetFunctionDepartmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("departmentId", typeof(HiXObjectReference), departmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)  }, typeof(ExchangeObject), null);
			// An exception thrown by the delegate, or a faulted task it returns, surfaces to the
			// caller through this method's own task.
			return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
		}
	}
}
