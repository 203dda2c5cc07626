/*
 * Turns each IMeasurementsConfigurationServiceAsync call into an ActionInfo holding the operation
 * name, its request and response action identifiers, each argument with its declared type, and the
 * expected result type. It then awaits the transport delegate given at construction and casts the
 * returned object. Every method here that returns a single ExchangeObject takes
 * ServiceViewOptions, and every one that returns an ExchangeCollection takes ServiceQueryOptions.
 * The proxy keeps only the two delegates, so no call depends on an earlier one. Instances come
 * from NewProxy or NewProxyDelegate, which let a factory create the proxy without naming this
 * class.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IMeasurementsConfigurationService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IMeasurementsConfigurationServiceAsyncProxy : ZenreNor.PlatformServices.Measurements.Contracts.IMeasurementsConfigurationServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Synchronous transport from the constructor, with the same ActionInfo-to-object shape as
		/// _workAsyncFunc but without a Task around the result.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Every method below awaits this delegate. It must complete with an ExchangeObject or
		/// ExchangeCollection matching the result type recorded in the ActionInfo, or the method's
		/// cast throws InvalidCastException.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Its signature is what lets NewProxyDelegate return it as a CreateServiceProxyDelegate,
		/// and returning IServiceProxy keeps the concrete class out of the factory's signature.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IMeasurementsConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// There are no null checks here, so a null delegate is only noticed when something invokes
		/// it, as a NullReferenceException from the delegate call.
		/// </summary>
		public IMeasurementsConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeObject> GetTemplateAsync(HiXObjectReference templateId, ServiceViewOptions options)
		{
			// Looks up a single object by templateId. The options argument is declared
			// ServiceViewOptions, and ActionParameterInfo records that type through typeof, so a
			// null options value keeps its type.
			ActionInfo actionInfo = new ActionInfo("GetTemplateAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			// With ConfigureAwait(false), the cast after the await does not need the caller's
			// synchronization context; a null result is returned as null rather than throwing.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetCombinedTemplateAsync(HiXObjectReference templateId, ServiceViewOptions options)
		{
			// Takes the same arguments and result type as GetTemplateAsync; only the operation
			// name and the CombinedTemplate action identifiers differ, so those are all that tell
			// the two requests apart.
			ActionInfo actionInfo = new ActionInfo("GetCombinedTemplateAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetCombinedTemplate",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetCombinedTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetTemplatesAsync(ServiceQueryOptions options)
		{
			// Takes no key, only query options, and expects an ExchangeCollection back, so the
			// parameter array has a single entry.
			ActionInfo actionInfo = new ActionInfo("GetTemplatesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplates",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplatesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> SearchTemplatesAsync(string searchText, ServiceQueryOptions options)
		{
			// searchText goes out as a string entry ahead of options. Nothing here trims it or
			// rejects it, so an empty or null text reaches the transport unchanged.
			ActionInfo actionInfo = new ActionInfo("SearchTemplatesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/SearchTemplates",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/SearchTemplatesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> SearchParametersAsync(string searchText, ServiceQueryOptions options)
		{
			// Has the same shape as SearchTemplatesAsync and differs only in the SearchParameters
			// operation name and action identifiers.
			ActionInfo actionInfo = new ActionInfo("SearchParametersAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/SearchParameters",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/SearchParametersResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetMeasurementInputTemplatesAsync(ServiceQueryOptions options)
		{
			// A query-only call like GetTemplatesAsync, routed to the GetMeasurementInputTemplates
			// operation.
			ActionInfo actionInfo = new ActionInfo("GetMeasurementInputTemplatesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMeasurementInputTemplates",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMeasurementInputTemplatesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetTemplateTypeAsync(HiXObjectReference templateId, ServiceViewOptions options)
		{
			// Takes a templateId, like GetTemplateAsync, but targets the GetTemplateType
			// operation; the id's declared type is recorded as HiXObjectReference.
			ActionInfo actionInfo = new ActionInfo("GetTemplateTypeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateType",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetTemplateTypesAsync(ServiceQueryOptions options)
		{
			// Lists template types using only query options, so it sends one parameter entry.
			ActionInfo actionInfo = new ActionInfo("GetTemplateTypesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetTemplateTypesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetParameterCategoriesAsync(ServiceQueryOptions options)
		{
			// A query-only collection call for the GetParameterCategories operation, with a single
			// options entry.
			ActionInfo actionInfo = new ActionInfo("GetParameterCategoriesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameterCategories",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameterCategoriesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetParameterAsync(HiXObjectReference objectId, ServiceViewOptions options)
		{
			// The key parameter here is named objectId, and ActionParameterInfo carries that name,
			// not templateId as in the template lookups.
			ActionInfo actionInfo = new ActionInfo("GetParameterAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameter",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameterResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetParametersAsync(ServiceQueryOptions options)
		{
			// The collection counterpart of GetParameterAsync; it sends no id, only query options.
			ActionInfo actionInfo = new ActionInfo("GetParametersAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParameters",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetParametersResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetAdministrationMethodsByLinePositionTypeAsync(LinePositionType linePositionType, ServiceQueryOptions options)
		{
			// linePositionType is an enum value, so it is boxed into the ActionParameterInfo,
			// while typeof(LinePositionType) records its declared enum type.
			ActionInfo actionInfo = new ActionInfo("GetAdministrationMethodsByLinePositionTypeAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetAdministrationMethodsByLinePositionType",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetAdministrationMethodsByLinePositionTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("linePositionType", typeof(LinePositionType), linePositionType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetInputTemplatesAsync(ServiceQueryOptions queryOptions)
		{
			// The options entry is named queryOptions here, following this method's parameter
			// name, where most other methods send options.
			ActionInfo actionInfo = new ActionInfo("GetInputTemplatesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetInputTemplates",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetInputTemplatesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetMyDefaultInputTemplatesAsync(ServiceQueryOptions queryOptions)
		{
			// Also sends its options under the name queryOptions, like GetInputTemplatesAsync,
			// with action identifiers naming the GetMyDefaultInputTemplates operation.
			ActionInfo actionInfo = new ActionInfo("GetMyDefaultInputTemplatesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyDefaultInputTemplates",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyDefaultInputTemplatesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("queryOptions", typeof(ServiceQueryOptions), queryOptions)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetMyFluidAdministrationDefinitionsAsync(ServiceQueryOptions options)
		{
			// Sends its options under the name options again; a query-only call that returns an
			// ExchangeCollection.
			ActionInfo actionInfo = new ActionInfo("GetMyFluidAdministrationDefinitionsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyFluidAdministrationDefinitions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyFluidAdministrationDefinitionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetFluidAdministrationDefinitionAsync(HiXObjectReference administrationDefinitionId, ServiceViewOptions options)
		{
			// Fetches a single definition by administrationDefinitionId with ServiceViewOptions;
			// it is the item-level counterpart of GetMyFluidAdministrationDefinitionsAsync.
			ActionInfo actionInfo = new ActionInfo("GetFluidAdministrationDefinitionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidAdministrationDefinition",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidAdministrationDefinitionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("administrationDefinitionId", typeof(HiXObjectReference), administrationDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetFluidLossPositionsAsync(ServiceQueryOptions options)
		{
			// A query-only call for the GetFluidLossPositions operation, with one parameter entry.
			ActionInfo actionInfo = new ActionInfo("GetFluidLossPositionsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossPositions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossPositionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetMyFluidLossDefinitionsAsync(ServiceQueryOptions options)
		{
			// A query-only collection call; like the fluid administration definitions, it has an
			// item-level counterpart, GetFluidLossDefinitionAsync.
			ActionInfo actionInfo = new ActionInfo("GetMyFluidLossDefinitionsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyFluidLossDefinitions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetMyFluidLossDefinitionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetFluidLossDefinitionAsync(HiXObjectReference fluidLossDefinitionId, ServiceViewOptions options)
		{
			// Looks up one fluid loss definition by fluidLossDefinitionId, sending
			// ServiceViewOptions and expecting an ExchangeObject.
			ActionInfo actionInfo = new ActionInfo("GetFluidLossDefinitionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossDefinition",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossDefinitionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fluidLossDefinitionId", typeof(HiXObjectReference), fluidLossDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetFluidLossDefinitionsAsync(HiXCollectionReference inputTemplateIds, HiXObjectReference fluidLossTypeId, ServiceQueryOptions options)
		{
			// inputTemplateIds is a HiXCollectionReference rather than a single object reference,
			// and fluidLossTypeId follows it, so three entries are sent in signature order.
			ActionInfo actionInfo = new ActionInfo("GetFluidLossDefinitionsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossDefinitions",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossDefinitionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("inputTemplateIds", typeof(HiXCollectionReference), inputTemplateIds), new ActionParameterInfo("fluidLossTypeId", typeof(HiXObjectReference), fluidLossTypeId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetFluidLossTypesForInputTemplatesAsync(HiXCollectionReference inputTemplateIds, ServiceQueryOptions options)
		{
			// Takes the same HiXCollectionReference of input template ids as
			// GetFluidLossDefinitionsAsync but no fluid loss type, so it sends two entries.
			ActionInfo actionInfo = new ActionInfo("GetFluidLossTypesForInputTemplatesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossTypesForInputTemplates",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetFluidLossTypesForInputTemplatesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("inputTemplateIds", typeof(HiXCollectionReference), inputTemplateIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetAdministrationTypesAsync(ServiceQueryOptions options)
		{
			// A query-only collection call for the GetAdministrationTypes operation, with a single
			// options entry.
			ActionInfo actionInfo = new ActionInfo("GetAdministrationTypesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetAdministrationTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetAdministrationTypesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetActiveLocationCouplingsAsync(ServiceQueryOptions options)
		{
			// A query-only collection call for the GetActiveLocationCouplings operation, with a
			// single options entry.
			ActionInfo actionInfo = new ActionInfo("GetActiveLocationCouplingsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetActiveLocationCouplings",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IMeasurementsConfigurationService/GetActiveLocationCouplingsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// As in each method here, a transport result of the wrong type throws
			// InvalidCastException, and a null result is returned as null.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
