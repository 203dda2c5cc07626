/*
 * Implements the lab configuration contract on the client side: each method packs its call into an
 * ActionInfo descriptor and passes it to an injected work function, then casts the returned object
 * to its declared return type. The descriptor holds the operation name, a request and a response
 * action URI, the named and typed arguments in signature order, and the expected return type. A
 * CreateServiceProxyDelegate obtained from NewProxyDelegate builds instances through NewProxy,
 * which supplies the two delegates the constructor stores. Beyond those two delegates the proxy
 * keeps no state. Each call builds a fresh descriptor, and whatever the work function throws
 * reaches the caller unchanged.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System;
	using System.Threading.Tasks;

	using ZenreNor.PlatformServices.Lab.Contracts;
	using ZenreNor.PlatformServices.Lab.Contracts.Data;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Shared.Utilities;

	/// <summary>
	/// Sealed, and implements both the service contract and IServiceProxy, so one instance serves
	/// typed callers and the generic proxy infrastructure alike.
	/// </summary>
	public sealed class ILabConfigurationServiceProxy : ILabConfigurationService, IServiceProxy
	{
		/// <summary>
		/// Synchronous transport hook that every contract method calls with its descriptor. It must
		/// return an object of the descriptor's return type, or null. Any other type makes the cast
		/// in the calling method throw InvalidCastException.
		/// </summary>
		private readonly Func<ActionInfo, Object> _workFunc;
		/// <summary>
		/// Task-returning counterpart of _workFunc with the same ActionInfo input, captured once at
		/// construction like the synchronous one.
		/// </summary>
		private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

		/// <summary>
		/// Converts the NewProxy method group to a CreateServiceProxyDelegate. This lets a registry
		/// create proxies of this type without referring to the class directly, so NewProxy's
		/// signature has to stay compatible with that delegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Factory target of NewProxyDelegate, returning the new proxy typed as IServiceProxy.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
		{
			return new ILabConfigurationServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores the delegates as given, without null checks. A null workFunc only fails later, as
		/// a NullReferenceException on the first contract call.
		/// </summary>
		public ILabConfigurationServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Every method here follows one template. The first argument is the method name. The
		/// request URI is the contract namespace plus that name, and the response URI adds
		/// "Response". For example, GetLabTemplate maps to
		/// .../ILabConfigurationService/GetLabTemplate and .../GetLabTemplateResponse. Each
		/// parameter is described by its contract name, declared type and value. The HiXClassId
		/// attribute on a parameter is not copied into the descriptor.
		/// </summary>
		public ExchangeObject GetLabTemplate([HiXClassId("LAB_SJABLO")] HiXObjectReference labTemplate, ServiceViewOptions options)
		{
			var ai = new ActionInfo("GetLabTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabTemplateResponse", new[] { new ActionParameterInfo("labTemplate", typeof(HiXObjectReference), labTemplate), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// A null result passes through this reference-type cast and reaches the caller as
			// null.
			return (ExchangeObject)this._workFunc(ai);
		}

		/// <summary>
		/// Same request template as GetLabTemplate, but it takes query options instead of view
		/// options and expects an ExchangeCollection back.
		/// </summary>
		public ExchangeCollection GetMyLabTemplates([HiXClassId("LAB_BRON")] HiXObjectReference source, ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetMyLabTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetMyLabTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetMyLabTemplatesResponse", new[] { new ActionParameterInfo("source", typeof(HiXObjectReference), source), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Takes only query options, so the descriptor's parameter array has a single entry named
		/// "options".
		/// </summary>
		public ExchangeCollection GetLabRequestStatuses(ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLabRequestStatuses", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestStatuses", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestStatusesResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Same single-parameter shape as GetLabRequestStatuses. Only the operation name and the
		/// two derived URIs differ.
		/// </summary>
		public ExchangeCollection GetLabResultStatuses(ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLabResultStatuses", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabResultStatuses", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabResultStatusesResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Collection counterpart of GetLabSource below. It takes query options and no source
		/// reference.
		/// </summary>
		public ExchangeCollection GetLabSources(ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLabSources", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabSources", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabSourcesResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Single-object lookup by reference. The descriptor names the argument "labSource",
		/// matching this parameter.
		/// </summary>
		public ExchangeObject GetLabSource([HiXClassId("LAB_BRON")] HiXObjectReference labSource, ServiceViewOptions options)
		{
			var ai = new ActionInfo("GetLabSource", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabSource", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabSourceResponse", new[] { new ActionParameterInfo("labSource", typeof(HiXObjectReference), labSource), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)this._workFunc(ai);
		}

		/// <summary>
		/// The only method in the class whose declared and expected return type is
		/// LabOrderDefinitionModel rather than an Exchange type. The work function therefore has to
		/// produce that model type for the cast to succeed.
		/// </summary>
		public LabOrderDefinitionModel GetLabOrderDefinition([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceViewOptions options)
		{
			var ai = new ActionInfo("GetLabOrderDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabOrderDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabOrderDefinitionResponse", new[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(LabOrderDefinitionModel), null);
			return (LabOrderDefinitionModel)this._workFunc(ai);
		}

		/// <summary>
		/// Sends the definition reference under the name "definitionId", the same name used by
		/// every other definition-based call in this class.
		/// </summary>
		public ExchangeCollection GetLabRequestSampleCollectionMoments([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLabRequestSampleCollectionMoments", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMoments", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMomentsResponse", new[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Takes a moment reference rather than a definition reference, and returns a single
		/// ExchangeObject.
		/// </summary>
		public ExchangeObject GetLabRequestSampleCollectionMoment([HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference momentId, ServiceViewOptions options)
		{
			var ai = new ActionInfo("GetLabRequestSampleCollectionMoment", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMoment", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMomentResponse", new[] { new ActionParameterInfo("momentId", typeof(HiXObjectReference), momentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)this._workFunc(ai);
		}

		/// <summary>
		/// Sends the same parameter names and types as GetLabOrderDefinition, but expects an
		/// ExchangeObject in place of the model type.
		/// </summary>
		public ExchangeObject GetLabRequestDefinition([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceViewOptions options)
		{
			var ai = new ActionInfo("GetLabRequestDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestDefinitionResponse", new[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)this._workFunc(ai);
		}

		/// <summary>
		/// The largest argument list in the class. The parameter array keeps signature order:
		/// definitionId, settingId, locationId, then options. Each reference is passed even when
		/// null, because ActionParameterInfo is built for every argument without checks.
		/// </summary>
		public ExchangeCollection GetLabRequestSampleCollectionMomentsByParameters([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, [HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId, [HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference locationId, ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLabRequestSampleCollectionMomentsByParameters", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMomentsByParameters", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestSampleCollectionMomentsByParametersResponse", new[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("settingId", typeof(HiXObjectReference), settingId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Two-parameter query keyed by the definition reference, following the same template as
		/// GetLabRequestMaterials and GetLabRequestOrigins.
		/// </summary>
		public ExchangeCollection GetLocationsForLabRequest([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLocationsForLabRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLocationsForLabRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLocationsForLabRequestResponse", new[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Unfiltered collection counterpart of GetLabRequestOrigins, with options as its sole
		/// parameter.
		/// </summary>
		public ExchangeCollection GetOrigins(ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetOrigins", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetOrigins", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetOriginsResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Unfiltered collection counterpart of GetLabRequestMaterials, shaped like GetOrigins.
		/// </summary>
		public ExchangeCollection GetMaterials(ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetMaterials", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetMaterials", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetMaterialsResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Filters origins by a request definition. GetLabRequestOriginsFromMaterial below filters
		/// by a material instead.
		/// </summary>
		public ExchangeCollection GetLabRequestOrigins([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLabRequestOrigins", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestOrigins", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestOriginsResponse", new[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Filters materials by a request definition, mirroring GetLabRequestOrigins.
		/// </summary>
		public ExchangeCollection GetLabRequestMaterials([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLabRequestMaterials", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestMaterials", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestMaterialsResponse", new[] { new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Sends the material reference under "materialId", the same parameter name that
		/// GetMaterial uses.
		/// </summary>
		public ExchangeCollection GetLabRequestOriginsFromMaterial([HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceQueryOptions options)
		{
			var ai = new ActionInfo("GetLabRequestOriginsFromMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestOriginsFromMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetLabRequestOriginsFromMaterialResponse", new[] { new ActionParameterInfo("materialId", typeof(HiXObjectReference), materialId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(ai);
		}

		/// <summary>
		/// Single-origin lookup that pairs with the GetOrigins collection call.
		/// </summary>
		public ExchangeObject GetOrigin([HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId, ServiceViewOptions options)
		{
			var ai = new ActionInfo("GetOrigin", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetOrigin", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetOriginResponse", new[] { new ActionParameterInfo("originId", typeof(HiXObjectReference), originId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)this._workFunc(ai);
		}

		/// <summary>
		/// Single-material lookup that pairs with the GetMaterials collection call.
		/// </summary>
		public ExchangeObject GetMaterial([HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceViewOptions options)
		{
			var ai = new ActionInfo("GetMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetMaterialResponse", new[] { new ActionParameterInfo("materialId", typeof(HiXObjectReference), materialId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)this._workFunc(ai);
		}

		/// <summary>
		/// The only method in the class that takes a plain string parameter and returns a string.
		/// The descriptor records System.String for both the parameter and the expected return
		/// type.
		/// </summary>
		public string GetExaminationSequenceSetting(string source)
		{
			var ai = new ActionInfo("GetExaminationSequenceSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetExaminationSequenceSetting", "http://schemas.zenrenor.com/platformservices/servicecontract/ILabConfigurationService/GetExaminationSequenceSettingResponse", new[] { new ActionParameterInfo("source", typeof(System.String), source) }, typeof(System.String), null);
			// Casting to System.String lets a null result through, but a non-string result from
			// the work function throws InvalidCastException.
			return (System.String)this._workFunc(ai);
		}
	}
}
