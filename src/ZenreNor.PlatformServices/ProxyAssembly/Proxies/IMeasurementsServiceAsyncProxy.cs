/*
 * Implements the asynchronous measurements service contract on the client side by turning each
 * call into an ActionInfo descriptor and handing it to a transport delegate supplied at
 * construction. Each method records four things: an operation name, a request action URI and a
 * response action URI, an ordered array of named and typed arguments, and the expected return
 * type. It then awaits the asynchronous delegate and casts the object it yields back to the
 * contract's return type. The class keeps no state beyond the two readonly delegates, so an
 * instance built through NewProxy, the constructor or the delegate from NewProxyDelegate is ready
 * for calls at once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IMeasurementsService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IMeasurementsServiceAsyncProxy : ZenreNor.PlatformServices.Measurements.Contracts.IMeasurementsServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Synchronous transport delegate taken from the constructor; being readonly, it stays the
		/// instance passed at construction for the whole life of the proxy.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Asynchronous transport delegate that every contract method awaits. It receives the
		/// finished ActionInfo and must complete with an object whose runtime type fits the
		/// method's declared return type; otherwise the cast after the await throws
		/// InvalidCastException.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Static factory whose shape NewProxyDelegate converts to CreateServiceProxyDelegate, so
		/// code holding only that delegate can build proxies without naming this concrete type.
		/// Each call returns a new instance wrapping exactly the two delegates given.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// The result is typed as IServiceProxy; callers that need the measurements contract
			// must cast it to IMeasurementsServiceAsync, which this class also implements.
			return new IMeasurementsServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Neither delegate is checked for null. A null workAsyncFunc surfaces only when a contract
		/// method first invokes it, as a NullReferenceException inside the returned task, not
		/// during construction.
		/// </summary>
		public IMeasurementsServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// Both fields are assigned once here and never reassigned, because they are readonly.
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// In each method the name string keeps the Async suffix while both URIs drop it, and the
		/// response URI adds Response. Here "GetChartDataAsync" pairs with
		/// .../IMeasurementsService/GetChartData and .../IMeasurementsService/GetChartDataResponse.
		/// Every method below follows the same pattern.
		/// </summary>
		public async Task<ExchangeObject> GetChartDataAsync(HiXObjectReference templateId, ServiceQueryOptions options)
		{
			// Parameter names are string literals, not nameof, so renaming a C# parameter leaves
			// the transmitted name unchanged. Each entry also carries typeof of the declared type,
			// which stays known even when the argument itself is null. The last two ActionInfo
			// arguments give the return type and null, the default of a reference-typed result.
			ActionInfo actionInfo = new ActionInfo("GetChartDataAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetChartData",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetChartDataResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			// ConfigureAwait(false) lets the cast and return run without resuming on the caller's
			// synchronization context. A null result passes through the reference cast as null,
			// while an object of any unrelated type throws InvalidCastException.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same as GetChartDataAsync with a context reference inserted. The array order templateId,
		/// contextObjectId, options mirrors the signature, and the array order is what the
		/// transport receives.
		/// </summary>
		public async Task<ExchangeObject> GetChartDataWithContextAsync(HiXObjectReference templateId, HiXObjectReference contextObjectId, ServiceQueryOptions options)
		{
			// Three ActionParameterInfo entries here against two in GetChartDataAsync; the extra
			// entry is named "contextObjectId" and typed HiXObjectReference.
			ActionInfo actionInfo = new ActionInfo("GetChartDataWithContextAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetChartDataWithContext",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetChartDataWithContextResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			// An exception from the transport task propagates out of this await unchanged, because
			// nothing here catches it.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Has the same parameter list as GetChartDataAsync and differs only in the operation name
		/// and URIs, so those strings alone decide which remote operation runs.
		/// </summary>
		public async Task<ExchangeObject> GetTabularDataAsync(HiXObjectReference templateId, ServiceQueryOptions options)
		{
			// The request URI ends in GetTabularData and the response URI in
			// GetTabularDataResponse; the name string adds Async.
			ActionInfo actionInfo = new ActionInfo("GetTabularDataAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularData",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			// As in every ExchangeObject method here, the awaited object goes through a reference
			// cast, so the transport may complete with null and the caller then receives null.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same two arguments as GetTabularDataAsync. The ByCombinedTemplate variant is
		/// selected only by its distinct name and action URIs, not by any flag among the arguments.
		/// </summary>
		public async Task<ExchangeObject> GetTabularDataByCombinedTemplateAsync(HiXObjectReference templateId, ServiceQueryOptions options)
		{
			// The descriptor differs from GetTabularDataAsync's only in its three strings; the
			// parameter array is built identically.
			ActionInfo actionInfo = new ActionInfo("GetTabularDataByCombinedTemplateAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataByCombinedTemplate",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataByCombinedTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes no template or context reference, so the ActionParameterInfo array holds a single
		/// entry, options.
		/// </summary>
		public async Task<ExchangeObject> GetTabularDataForCurrentApplicationAsync(ServiceQueryOptions options)
		{
			// A one-element array is still built, so the transport always receives an array rather
			// than null, even for single-argument operations.
			ActionInfo actionInfo = new ActionInfo("GetTabularDataForCurrentApplicationAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataForCurrentApplication",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataForCurrentApplicationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Tabular query scoped to a context object. contextObjectId sits second in both the
		/// signature and the array, between templateId and options.
		/// </summary>
		public async Task<ExchangeObject> GetTabularDataWithContextAsync(HiXObjectReference templateId, HiXObjectReference contextObjectId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetTabularDataWithContextAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataWithContext",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataWithContextResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Combines the context and combined-template variants. Its argument list matches
		/// GetTabularDataWithContextAsync exactly, so only the name strings tell the two apart.
		/// </summary>
		public async Task<ExchangeObject> GetTabularDataWithContextByCombinedTemplateAsync(HiXObjectReference templateId, HiXObjectReference contextObjectId, ServiceQueryOptions options)
		{
			// The operation name here is the longest of the tabular family; its URIs keep the same
			// base path and the Response suffix.
			ActionInfo actionInfo = new ActionInfo("GetTabularDataWithContextByCombinedTemplateAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataWithContextByCombinedTemplate",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetTabularDataWithContextByCombinedTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends four arguments, three references and then options, listed in signature order:
		/// templateId, measurementsId, parameterDefinitionId, options.
		/// </summary>
		public async Task<ExchangeObject> GetMeasurementValueAsync(HiXObjectReference templateId, HiXObjectReference measurementsId, HiXObjectReference parameterDefinitionId, ServiceQueryOptions options)
		{
			// All three references are typed HiXObjectReference, so the transport can only
			// distinguish them by their literal names.
			ActionInfo actionInfo = new ActionInfo("GetMeasurementValueAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementValue",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementValueResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("parameterDefinitionId", typeof(HiXObjectReference), parameterDefinitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes ServiceViewOptions rather than ServiceQueryOptions, and the PostValues argument
		/// sits second, between the two references. The array keeps that order rather than grouping
		/// the references together.
		/// </summary>
		public async Task<ExchangeObject> PostMeasurementValueAsync(HiXObjectReference measurementsId, PostValues values, HiXObjectReference parameterDefinitionId, ServiceViewOptions options)
		{
			// values is recorded with typeof(PostValues), the declared type, regardless of the
			// runtime type of the object passed.
			ActionInfo actionInfo = new ActionInfo("PostMeasurementValueAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/PostMeasurementValue",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/PostMeasurementValueResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("values", typeof(PostValues), values), new ActionParameterInfo("parameterDefinitionId", typeof(HiXObjectReference), parameterDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Builds the same argument array as GetMeasurementAsync (measurementsId, options). Only
		/// the name and URIs differ, so these strings alone select deletion over retrieval.
		/// </summary>
		public async Task<ExchangeObject> DeleteMeasurementAsync(HiXObjectReference measurementsId, ServiceViewOptions options)
		{
			// The response type is still ExchangeObject, so a completed delete yields an
			// ExchangeObject or null to the caller.
			ActionInfo actionInfo = new ActionInfo("DeleteMeasurementAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/DeleteMeasurement",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/DeleteMeasurementResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Retrieves a single measurement by measurementsId with view options; the descriptor
		/// mirrors DeleteMeasurementAsync apart from its strings.
		/// </summary>
		public async Task<ExchangeObject> GetMeasurementAsync(HiXObjectReference measurementsId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMeasurementAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurement",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns ExchangeCollection rather than ExchangeObject. Both the typeof passed to
		/// ActionInfo and the cast after the await name ExchangeCollection. The filter argument is
		/// a HiXCollectionReference and is recorded with that type.
		/// </summary>
		public async Task<ExchangeCollection> GetMeasurementsAsync(HiXCollectionReference parameterFilter, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMeasurementsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurements",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("parameterFilter", typeof(HiXCollectionReference), parameterFilter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// The reference cast accepts only an ExchangeCollection, a type derived from it, or
			// null; an ExchangeObject result would throw InvalidCastException.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Context-scoped variant. Here contextObjectId comes first, before parameterFilter,
		/// whereas the tabular methods put templateId first.
		/// </summary>
		public async Task<ExchangeCollection> GetMeasurementsForContextAsync(HiXObjectReference contextObjectId, HiXCollectionReference parameterFilter, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMeasurementsForContextAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementsForContext",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementsForContextResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId), new ActionParameterInfo("parameterFilter", typeof(HiXCollectionReference), parameterFilter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// days is a plain int recorded with typeof(int). No range check is made here, so zero or
		/// negative values reach the transport unchanged.
		/// </summary>
		public async Task<ExchangeCollection> GetLastMeasurementValuesInPeriodAsync(HiXObjectReference templateId, int days, ServiceQueryOptions options)
		{
			// The null last argument belongs to the ExchangeCollection return type; the int
			// parameter does not change it.
			ActionInfo actionInfo = new ActionInfo("GetLastMeasurementValuesInPeriodAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetLastMeasurementValuesInPeriod",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetLastMeasurementValuesInPeriodResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("days", typeof(int), days), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// values is recorded as List&lt;PostParameterValue&gt;, the declared generic type. A null
		/// or empty list is placed in the descriptor as is, because no check happens here.
		/// </summary>
		public async Task<ExchangeObject> UpdateMeasurementsAsync(HiXObjectReference measurementsId, List<PostParameterValue> values, ServiceViewOptions options)
		{
			// Takes ServiceViewOptions, like the other methods that change data, while the read
			// queries take ServiceQueryOptions.
			ActionInfo actionInfo = new ActionInfo("UpdateMeasurementsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/UpdateMeasurements",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/UpdateMeasurementsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("measurementsId", typeof(HiXObjectReference), measurementsId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Argument order is templateId, values, contextId, options. Note the transmitted name
		/// "contextId", not the "contextObjectId" used by the chart and tabular queries.
		/// </summary>
		public async Task<ExchangeObject> AddMeasurementsAsync(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId, ServiceViewOptions options)
		{
			// Four entries in signature order. Unlike UpdateMeasurementsAsync, it identifies the
			// target by template rather than by an existing measurement reference.
			ActionInfo actionInfo = new ActionInfo("AddMeasurementsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddMeasurements",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddMeasurementsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Shares its first three arguments with AddMeasurementsAsync but ends with the bool
		/// ignoreWarnings instead of options. It expects a
		/// List&lt;MeasurementParameterValidationResult&gt; back.
		/// </summary>
		public async Task<List<MeasurementParameterValidationResult>> ValidateMeasurementAsync(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId, bool ignoreWarnings)
		{
			// ignoreWarnings is recorded with typeof(bool). The return type passed is the closed
			// generic list type, with null as its default.
			ActionInfo actionInfo = new ActionInfo("ValidateMeasurementAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/ValidateMeasurement",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/ValidateMeasurementResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("ignoreWarnings", typeof(bool), ignoreWarnings)},
				typeof(List<MeasurementParameterValidationResult>), null);

			// The cast needs the result to be a List<MeasurementParameterValidationResult>, a
			// subclass of it, or null. An array or any other collection of results throws
			// InvalidCastException.
			return (List<MeasurementParameterValidationResult>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Has an argument list identical to AddMeasurementsAsync; within this proxy the two differ
		/// only in their name and URIs.
		/// </summary>
		public async Task<ExchangeObject> AddMeasurementIfValidAsync(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddMeasurementIfValidAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddMeasurementIfValid",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddMeasurementIfValidResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Combined-template counterpart of AddMeasurementsAsync with the same four arguments in
		/// the same order.
		/// </summary>
		public async Task<ExchangeObject> AddMeasurementsByCombinedTemplateAsync(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddMeasurementsByCombinedTemplateAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddMeasurementsByCombinedTemplate",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddMeasurementsByCombinedTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Combined-template counterpart of ValidateMeasurementAsync; it ends with ignoreWarnings
		/// and returns the same validation result list type.
		/// </summary>
		public async Task<List<MeasurementParameterValidationResult>> ValidateMeasurementByCombinedTemplateAsync(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId, bool ignoreWarnings)
		{
			ActionInfo actionInfo = new ActionInfo("ValidateMeasurementByCombinedTemplateAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/ValidateMeasurementByCombinedTemplate",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/ValidateMeasurementByCombinedTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("ignoreWarnings", typeof(bool), ignoreWarnings)},
				typeof(List<MeasurementParameterValidationResult>), null);

			// Same cast rule as the other validation method: the list type, a subclass, or null,
			// else InvalidCastException.
			return (List<MeasurementParameterValidationResult>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Combined-template counterpart of AddMeasurementIfValidAsync; its descriptor differs only
		/// in the three strings.
		/// </summary>
		public async Task<ExchangeObject> AddMeasurementByCombinedTemplateIfValidAsync(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddMeasurementByCombinedTemplateIfValidAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddMeasurementByCombinedTemplateIfValid",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddMeasurementByCombinedTemplateIfValidResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("values", typeof(List<PostParameterValue>), values), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends templateId and contextId with view options. Transmitted names are fixed for each
		/// operation, so a literal must be copied from the matching operation when editing.
		/// </summary>
		public async Task<ExchangeObject> GetCombinedTemplateForDataSourceAsync(HiXObjectReference templateId, HiXObjectReference contextId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetCombinedTemplateForDataSourceAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetCombinedTemplateForDataSource",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetCombinedTemplateForDataSourceResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("contextId", typeof(HiXObjectReference), contextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes options only. No identifying reference is passed, so the array has the single
		/// options entry.
		/// </summary>
		public async Task<ExchangeCollection> GetMyMeasurementOverviewTemplatesAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyMeasurementOverviewTemplatesAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMyMeasurementOverviewTemplates",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMyMeasurementOverviewTemplatesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns int. ActionInfo gets typeof(int) and default(int), which is 0, as its last two
		/// arguments, the first method here where the last argument is not null.
		/// </summary>
		public async Task<int> GetMeasurementSessionInsertedMaterialsCountForDataObjectAsync(HiXObjectReference dataObjectId, bool onlyActive)
		{
			// onlyActive is recorded with typeof(bool) next to the data object reference; no
			// options argument is sent.
			ActionInfo actionInfo = new ActionInfo("GetMeasurementSessionInsertedMaterialsCountForDataObjectAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsCountForDataObject",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsCountForDataObjectResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("onlyActive", typeof(bool), onlyActive)},
				typeof(int), default(int));

			// This is an unboxing cast, so the result must be a boxed int. A null result throws
			// NullReferenceException, and a boxed long throws InvalidCastException instead of
			// converting; for example, a boxed 3L fails even though 3 fits in an int.
			return (int) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Adds options to the two arguments of the count method and returns the matching
		/// collection instead of its size.
		/// </summary>
		public async Task<ExchangeCollection> GetMeasurementSessionInsertedMaterialsForDataObjectAsync(HiXObjectReference dataObjectId, bool onlyActive, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMeasurementSessionInsertedMaterialsForDataObjectAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForDataObject",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForDataObjectResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("onlyActive", typeof(bool), onlyActive), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// dataType is the MeasurementTemplateDataType enum, recorded with its own type. The
		/// default passed is default(DateTime), which is DateTime.MinValue.
		/// </summary>
		public async Task<DateTime> GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplateAsync(HiXObjectReference templateId, HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType)
		{
			// Three entries in signature order; no options argument is sent for this operation.
			ActionInfo actionInfo = new ActionInfo("GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplateAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplate",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("dataType", typeof(MeasurementTemplateDataType), dataType)},
				typeof(DateTime), default(DateTime));

			// This is an unboxing cast to DateTime. A null result throws NullReferenceException,
			// and a DateTimeOffset or a string throws InvalidCastException.
			return (DateTime) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Combined-template counterpart with the same three arguments and the same DateTime return
		/// handling.
		/// </summary>
		public async Task<DateTime> GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateAsync(HiXObjectReference templateId, HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType)
		{
			ActionInfo actionInfo = new ActionInfo("GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplate",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId), new ActionParameterInfo("dataObjectId", typeof(HiXObjectReference), dataObjectId), new ActionParameterInfo("dataType", typeof(MeasurementTemplateDataType), dataType)},
				typeof(DateTime), default(DateTime));

			// Same unboxing rule as the template version: only a boxed DateTime succeeds.
			return (DateTime) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends one inserted-material reference plus options and returns a collection.
		/// </summary>
		public async Task<ExchangeCollection> GetActiveLinesForMeasurementSessionInsertedMaterialAsync(HiXObjectReference insertedMaterialId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetActiveLinesForMeasurementSessionInsertedMaterialAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetActiveLinesForMeasurementSessionInsertedMaterial",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetActiveLinesForMeasurementSessionInsertedMaterialResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("insertedMaterialId", typeof(HiXObjectReference), insertedMaterialId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends four arguments: the fluid loss reference first, then administrationMethodId and
		/// dataContextId, then options.
		/// </summary>
		public async Task<ExchangeCollection> GetMeasurementSessionInsertedMaterialsForFluidLossAsync(HiXObjectReference fluidLossId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMeasurementSessionInsertedMaterialsForFluidLossAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForFluidLoss",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForFluidLossResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fluidLossId", typeof(HiXObjectReference), fluidLossId), new ActionParameterInfo("administrationMethodId", typeof(HiXObjectReference), administrationMethodId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Mirrors the fluid loss query with fluidAdministrationId as the leading reference; the
		/// other three arguments match in name and order.
		/// </summary>
		public async Task<ExchangeCollection> GetMeasurementSessionInsertedMaterialsForFluidAdministrationAsync(HiXObjectReference fluidAdministrationId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMeasurementSessionInsertedMaterialsForFluidAdministrationAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForFluidAdministration",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetMeasurementSessionInsertedMaterialsForFluidAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fluidAdministrationId", typeof(HiXObjectReference), fluidAdministrationId), new ActionParameterInfo("administrationMethodId", typeof(HiXObjectReference), administrationMethodId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends a SessionFluidAdministrationPostData body, the dataContextId and view options.
		/// Here the transmitted names are "postData" and "viewOptions", taken from this method's
		/// parameter names.
		/// </summary>
		public async Task<ExchangeObject> AddSessionFluidAdministrationAsync(SessionFluidAdministrationPostData postData, HiXObjectReference dataContextId, ServiceViewOptions viewOptions)
		{
			// The body is recorded with typeof(SessionFluidAdministrationPostData) even if a
			// derived instance is passed.
			ActionInfo actionInfo = new ActionInfo("AddSessionFluidAdministrationAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddSessionFluidAdministration",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddSessionFluidAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("postData", typeof(SessionFluidAdministrationPostData), postData), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes fluidLossDefinitionId, a definition reference, unlike the fluidLossId used by
		/// GetMeasurementSessionInsertedMaterialsForFluidLossAsync.
		/// </summary>
		public async Task<ExchangeObject> GetPreFillMaterialForFluidLossAsync(HiXObjectReference fluidLossDefinitionId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPreFillMaterialForFluidLossAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetPreFillMaterialForFluidLoss",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetPreFillMaterialForFluidLossResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fluidLossDefinitionId", typeof(HiXObjectReference), fluidLossDefinitionId), new ActionParameterInfo("administrationMethodId", typeof(HiXObjectReference), administrationMethodId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The body is sent under the name "sessionFluidLossPostData", while
		/// AddSessionFluidAdministrationAsync uses "postData" for its body, so the names are not
		/// uniform across operations.
		/// </summary>
		public async Task<ExchangeObject> AddSessionFluidLossAsync(SessionFluidLossPostData sessionFluidLossPostData, HiXObjectReference dataContextId, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("AddSessionFluidLossAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddSessionFluidLoss",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/AddSessionFluidLossResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("sessionFluidLossPostData", typeof(SessionFluidLossPostData), sessionFluidLossPostData), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Fluid administration counterpart of GetPreFillMaterialForFluidLossAsync; it has four
		/// arguments with the definition reference first.
		/// </summary>
		public async Task<ExchangeObject> GetPreFillMaterialForFluidAdministrationAsync(HiXObjectReference fluidAdministrationDefinitionId, HiXObjectReference administrationMethodId, HiXObjectReference dataContextId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPreFillMaterialForFluidAdministrationAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetPreFillMaterialForFluidAdministration",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetPreFillMaterialForFluidAdministrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fluidAdministrationDefinitionId", typeof(HiXObjectReference), fluidAdministrationDefinitionId), new ActionParameterInfo("administrationMethodId", typeof(HiXObjectReference), administrationMethodId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// dataContextId comes first here, followed by the inputTemplateIds collection reference
		/// and options.
		/// </summary>
		public async Task<ExchangeCollection> GetFluidAdministrationTypesForInputTemplatesAsync(HiXObjectReference dataContextId, HiXCollectionReference inputTemplateIds, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetFluidAdministrationTypesForInputTemplatesAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetFluidAdministrationTypesForInputTemplates",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetFluidAdministrationTypesForInputTemplatesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("inputTemplateIds", typeof(HiXCollectionReference), inputTemplateIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Extends the previous argument list with fluidAdministrationTypeId inserted before
		/// options, giving four entries.
		/// </summary>
		public async Task<ExchangeCollection> GetFluidAdministrationDefinitionsAsync(HiXObjectReference dataContextId, HiXCollectionReference inputTemplateIds, HiXObjectReference fluidAdministrationTypeId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetFluidAdministrationDefinitionsAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetFluidAdministrationDefinitions",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetFluidAdministrationDefinitionsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId), new ActionParameterInfo("inputTemplateIds", typeof(HiXCollectionReference), inputTemplateIds), new ActionParameterInfo("fluidAdministrationTypeId", typeof(HiXObjectReference), fluidAdministrationTypeId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends five arguments and no options. description is a string recorded with
		/// typeof(string), so a null description still carries its declared type. It returns
		/// double, with default(double), which is 0.0, as ActionInfo's last argument.
		/// </summary>
		public async Task<double> GetRegisteredCumulativeTotalForFluidLossDefinitionAsync(HiXObjectReference fluidLossDefinitionId, HiXObjectReference sessionInsertedMaterialId, string description, HiXObjectReference currentRegistrationId, HiXObjectReference dataContextId)
		{
			// The entries run fluidLossDefinitionId, sessionInsertedMaterialId, description,
			// currentRegistrationId, dataContextId, matching the signature order.
			ActionInfo actionInfo = new ActionInfo("GetRegisteredCumulativeTotalForFluidLossDefinitionAsync",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetRegisteredCumulativeTotalForFluidLossDefinition",
				"http://schemas.zenrenor.example/platformservices/servicecontract/IMeasurementsService/GetRegisteredCumulativeTotalForFluidLossDefinitionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("fluidLossDefinitionId", typeof(HiXObjectReference), fluidLossDefinitionId), new ActionParameterInfo("sessionInsertedMaterialId", typeof(HiXObjectReference), sessionInsertedMaterialId), new ActionParameterInfo("description", typeof(string), description), new ActionParameterInfo("currentRegistrationId", typeof(HiXObjectReference), currentRegistrationId), new ActionParameterInfo("dataContextId", typeof(HiXObjectReference), dataContextId)},
				typeof(double), default(double));

			// This unboxing cast accepts only a boxed double. A boxed int 5 throws
			// InvalidCastException instead of becoming 5.0, and a null result throws
			// NullReferenceException.
			return (double) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
