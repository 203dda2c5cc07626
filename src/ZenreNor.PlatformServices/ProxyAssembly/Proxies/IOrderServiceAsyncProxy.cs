/*
 * Client-side proxy for the asynchronous order-service contract. Each method packs its arguments
 * into an ActionInfo holding an action name, request and response action URIs, an ordered
 * parameter list and the expected result type. It then awaits the task from the asynchronous
 * handler supplied at construction and casts that task's object result to the declared return
 * type. The proxy keeps no state besides the two handler delegates and does no transport,
 * validation or retry itself, so what happens on the wire depends entirely on the handler.
 * Instances come from the constructor, from NewProxy, or from the delegate that NewProxyDelegate
 * returns. Each action name keeps the method's Async suffix, while the URIs name the IOrderService
 * contract and the operation without that suffix.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IOrderService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IOrderServiceAsyncProxy : ZenreNor.PlatformServices.Workflow.Contracts.IOrderServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Synchronous handler taken from the constructor. None of the methods in this class call
		/// it; each one awaits _workAsyncFunc instead.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Asynchronous handler behind every call. It receives the built ActionInfo and must return
		/// a task whose result is an instance of the method's declared return type. For
		/// reference-typed results it may also return null; for the bool call it must return a
		/// boxed bool.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Returns the new proxy typed as IServiceProxy, so callers cast to IOrderServiceAsync to
		/// make calls. Both delegates are handed on unchanged.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IOrderServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Neither delegate is checked for null. A null _workAsyncFunc shows up only when a method
		/// is called, as a NullReferenceException. Because the methods are async, that exception
		/// lands in the returned task rather than being thrown directly.
		/// </summary>
		public IOrderServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// Both fields are readonly, so a proxy keeps the same pair of handlers for its whole
			// lifetime.
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Sends definitionId and then linkedObjectId, in signature order, and expects an
		/// OrderModel back rather than an ExchangeObject.
		/// </summary>
		public async Task<OrderModel> CreateOrderAsync(HiXObjectReference definitionId, HiXObjectReference linkedObjectId)
		{
			// The action name keeps the Async suffix, while the URIs end in CreateOrder and
			// CreateOrderResponse. The response URI is the request URI with Response appended, and
			// every method below repeats that pattern. Changing one string without the other two
			// would make them disagree.
			ActionInfo actionInfo = new ActionInfo("CreateOrderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrder",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId)},
				typeof(OrderModel), null);

			// ConfigureAwait(false) lets the cast run on whatever thread completes the handler's
			// task, not the caller's context. A null result passes through as a null OrderModel.
			// Any other non-OrderModel result throws InvalidCastException, which faults the
			// returned task.
			return (OrderModel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The view options go out under the name viewOptions, not options. The handler receives
		/// parameter names exactly as written in these strings, so they must match the contract.
		/// </summary>
		public async Task<ExchangeObject> CreateOrderDraftAndGetProcessDataAsync(HiXObjectReference definitionId, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("CreateOrderDraftAndGetProcessDataAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderDraftAndGetProcessData",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderDraftAndGetProcessDataResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			// Same cast rules as CreateOrderAsync, here for ExchangeObject: null passes through,
			// and a result of another type faults the task with InvalidCastException.
			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// results maps HiXObjectReference keys to PostValue entries. The dictionary is handed to
		/// ActionParameterInfo as given; nothing here checks its keys or count.
		/// </summary>
		public async Task<ExchangeObject> ContinueWorkflowAsync(HiXObjectReference workflowProcessDataId, Dictionary<HiXObjectReference, PostValue> results, ServiceViewOptions options)
		{
			// Three parameters in signature order: workflowProcessDataId, results, options.
			ActionInfo actionInfo = new ActionInfo("ContinueWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/ContinueWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/ContinueWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("workflowProcessDataId", typeof(HiXObjectReference), workflowProcessDataId), new ActionParameterInfo("results", typeof(Dictionary<HiXObjectReference, PostValue>), results), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Differs from ContinueWorkflowAsync only by the supportedClientCapabilities list. That
		/// list is placed third, after results and before options, and is passed on without
		/// inspection.
		/// </summary>
		public async Task<ExchangeObject> ContinueWorkflowV2Async(HiXObjectReference workflowProcessDataId, Dictionary<HiXObjectReference, PostValue> results, List<string> supportedClientCapabilities, ServiceViewOptions options)
		{
			// The request URI ends in ContinueWorkflowV2, a different action URI from
			// ContinueWorkflow. Choosing this method over the first one therefore selects a
			// different operation on the handler side.
			ActionInfo actionInfo = new ActionInfo("ContinueWorkflowV2Async",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/ContinueWorkflowV2",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/ContinueWorkflowV2Response",
				new ActionParameterInfo[]
				{new ActionParameterInfo("workflowProcessDataId", typeof(HiXObjectReference), workflowProcessDataId), new ActionParameterInfo("results", typeof(Dictionary<HiXObjectReference, PostValue>), results), new ActionParameterInfo("supportedClientCapabilities", typeof(List<string>), supportedClientCapabilities), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as ContinueWorkflowV2Async, except that the results values are
		/// ElementResultModel instead of PostValue. The declared parameter type records that
		/// difference.
		/// </summary>
		public async Task<ExchangeObject> ContinueWorkflowV3Async(HiXObjectReference workflowProcessDataId, Dictionary<HiXObjectReference, ElementResultModel> results, List<string> supportedClientCapabilities, ServiceViewOptions options)
		{
			// The declared dictionary type must stay in step with the method signature, since it
			// is written out by hand rather than taken from the argument.
			ActionInfo actionInfo = new ActionInfo("ContinueWorkflowV3Async",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/ContinueWorkflowV3",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/ContinueWorkflowV3Response",
				new ActionParameterInfo[]
				{new ActionParameterInfo("workflowProcessDataId", typeof(HiXObjectReference), workflowProcessDataId), new ActionParameterInfo("results", typeof(Dictionary<HiXObjectReference, ElementResultModel>), results), new ActionParameterInfo("supportedClientCapabilities", typeof(List<string>), supportedClientCapabilities), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Inserts linkedObjectId between definitionId and viewOptions; otherwise it mirrors
		/// CreateOrderDraftAndGetProcessDataAsync.
		/// </summary>
		public async Task<ExchangeObject> CreateOrderDraftAndGetProcessDataWithLinkedObjectAsync(HiXObjectReference definitionId, HiXObjectReference linkedObjectId, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("CreateOrderDraftAndGetProcessDataWithLinkedObjectAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderDraftAndGetProcessDataWithLinkedObject",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderDraftAndGetProcessDataWithLinkedObjectResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Four parameters in order: definitionId, objectsProviderId, linkedObjectId, viewOptions.
		/// The three references share one type, so a caller who swaps two of them still compiles
		/// but sends each value under the other's name.
		/// </summary>
		public async Task<ExchangeObject> CreateOrderDraftAndGetProcessDataWithObjectsProviderAsync(HiXObjectReference definitionId, HiXObjectReference objectsProviderId, HiXObjectReference linkedObjectId, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("CreateOrderDraftAndGetProcessDataWithObjectsProviderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderDraftAndGetProcessDataWithObjectsProvider",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderDraftAndGetProcessDataWithObjectsProviderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("objectsProviderId", typeof(HiXObjectReference), objectsProviderId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Carries the same three references as the ObjectsProvider variant, with two name
		/// differences. The first reference goes out as orderDefinitionId rather than definitionId,
		/// and the view options go out as options.
		/// </summary>
		public async Task<ExchangeObject> CreateOrderDraftAsync(HiXObjectReference orderDefinitionId, HiXObjectReference objectsProviderId, HiXObjectReference linkedObjectId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("CreateOrderDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderDefinitionId", typeof(HiXObjectReference), orderDefinitionId), new ActionParameterInfo("objectsProviderId", typeof(HiXObjectReference), objectsProviderId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends definitionId alone, so the handler receives a one-element parameter list. The
		/// result is an OrderModel, as in CreateOrderAsync.
		/// </summary>
		public async Task<OrderModel> CreateOrderNoLinkedObjectAsync(HiXObjectReference definitionId)
		{
			ActionInfo actionInfo = new ActionInfo("CreateOrderNoLinkedObjectAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderNoLinkedObject",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderNoLinkedObjectResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId)},
				typeof(OrderModel), null);

			return (OrderModel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// environmentVariableId takes the place of definitionId, and linkedObjectId follows it.
		/// </summary>
		public async Task<OrderModel> CreateOrderForEnvironmentVariableAsync(HiXObjectReference environmentVariableId, HiXObjectReference linkedObjectId)
		{
			ActionInfo actionInfo = new ActionInfo("CreateOrderForEnvironmentVariableAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderForEnvironmentVariable",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/CreateOrderForEnvironmentVariableResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("environmentVariableId", typeof(HiXObjectReference), environmentVariableId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId)},
				typeof(OrderModel), null);

			return (OrderModel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The caller's OrderModel is the only parameter, and the handler's result is cast to
		/// OrderModel. The returned model is whatever object the handler produced; this method
		/// neither compares it with the input nor merges the two.
		/// </summary>
		public async Task<OrderModel> TraverseOrderAsync(OrderModel orderModel)
		{
			ActionInfo actionInfo = new ActionInfo("TraverseOrderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/TraverseOrder",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/TraverseOrderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderModel", typeof(OrderModel), orderModel)},
				typeof(OrderModel), null);

			return (OrderModel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Built exactly like TraverseOrderAsync except for the action name and URIs, which end in
		/// TryTraverseOrder. Any difference in behaviour between the two calls comes from the
		/// handler.
		/// </summary>
		public async Task<OrderModel> TryTraverseOrderAsync(OrderModel orderModel)
		{
			ActionInfo actionInfo = new ActionInfo("TryTraverseOrderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/TryTraverseOrder",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/TryTraverseOrderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderModel", typeof(OrderModel), orderModel)},
				typeof(OrderModel), null);

			return (OrderModel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the model followed by a ServiceViewOptions, and again casts the result to
		/// OrderModel.
		/// </summary>
		public async Task<OrderModel> PostOrderAsync(OrderModel orderModel, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("PostOrderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/PostOrder",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/PostOrderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderModel", typeof(OrderModel), orderModel), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(OrderModel), null);

			return (OrderModel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends orderId and options and casts the result to ExchangeObject.
		/// </summary>
		public async Task<ExchangeObject> GetOrderAsync(HiXObjectReference orderId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetOrderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrder",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same parameters as GetOrderAsync; only the action name and URIs, which end in
		/// GetOrderDraft, tell the two calls apart.
		/// </summary>
		public async Task<ExchangeObject> GetOrderDraftAsync(HiXObjectReference orderId, ServiceViewOptions options)
		{
			// Because the parameter lists are identical, editing one of these two methods as a
			// template for the other means changing all three strings together.
			ActionInfo actionInfo = new ActionInfo("GetOrderDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrderDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrderDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// orderReportType is a plain string handed to ActionParameterInfo as given, with no check
		/// on its content.
		/// </summary>
		public async Task<ExchangeCollection> GetMyReportsForContextAsync(string orderReportType, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyReportsForContextAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetMyReportsForContext",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetMyReportsForContextResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderReportType", typeof(string), orderReportType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// ExchangeCollection cast: null passes through, and any other non-collection result
			// faults the task with InvalidCastException.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// filter maps string keys to PostValue. That differs from the reference-keyed dictionaries
		/// of the ContinueWorkflow calls, and the declared type typeof(Dictionary&lt;string,
		/// PostValue&gt;) reflects it.
		/// </summary>
		public async Task<ExchangeCollection> GetOrdersForPeerConsultationReportAsync(HiXObjectReference reportId, HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetOrdersForPeerConsultationReportAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForPeerConsultationReport",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForPeerConsultationReportResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId), new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Five parameters, with inputValueName third, between parameterObjectId and limitValues.
		/// The handler receives them in the order listed here.
		/// </summary>
		public async Task<ExchangeCollection> GetPeerConsultationReportInputValueLookupAsync(HiXObjectReference reportId, HiXObjectReference parameterObjectId, string inputValueName, Dictionary<string, PostValue> limitValues, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPeerConsultationReportInputValueLookupAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPeerConsultationReportInputValueLookup",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPeerConsultationReportInputValueLookupResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId), new ActionParameterInfo("inputValueName", typeof(string), inputValueName), new ActionParameterInfo("limitValues", typeof(Dictionary<string, PostValue>), limitValues), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Uses the same parameter names, types and order as
		/// GetOrdersForPeerConsultationReportAsync; only the action differs.
		/// </summary>
		public async Task<ExchangeCollection> GetTasksForMyTasksReportAsync(HiXObjectReference reportId, HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetTasksForMyTasksReportAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetTasksForMyTasksReport",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetTasksForMyTasksReportResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId), new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Mirrors GetPeerConsultationReportInputValueLookupAsync, with the same five parameter
		/// names in the same order.
		/// </summary>
		public async Task<ExchangeCollection> GetMyTasksReportInputValueLookupAsync(HiXObjectReference reportId, HiXObjectReference parameterObjectId, string inputValueName, Dictionary<string, PostValue> limitValues, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyTasksReportInputValueLookupAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetMyTasksReportInputValueLookup",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetMyTasksReportInputValueLookupResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("parameterObjectId", typeof(HiXObjectReference), parameterObjectId), new ActionParameterInfo("inputValueName", typeof(string), inputValueName), new ActionParameterInfo("limitValues", typeof(Dictionary<string, PostValue>), limitValues), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The second reference goes out as linkedObjectId, where the other report queries above
		/// send parameterObjectId.
		/// </summary>
		public async Task<ExchangeCollection> GetOrdersForPatientReportAsync(HiXObjectReference reportId, HiXObjectReference linkedObjectId, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetOrdersForPatientReportAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForPatientReport",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForPatientReportResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes seven parameters, the most of any method in this class. The two bool flags are
		/// boxed into the list, so a false flag is sent as a boxed false value rather than left
		/// out.
		/// </summary>
		public async Task<ExchangeCollection> GetOrdersForOrdersPerPatientWidgetAsync(HiXObjectReference linkedObjectId, HiXCollectionReference orderIds, HiXObjectReference reportId, bool filterLinkedObject, bool onlyMyTasks, HiXCollectionReference specialismIds, ServiceQueryOptions options)
		{
			// Order is linkedObjectId, orderIds, reportId, filterLinkedObject, onlyMyTasks,
			// specialismIds, options. orderIds and specialismIds are collection references; the
			// rest are single references, flags or options.
			ActionInfo actionInfo = new ActionInfo("GetOrdersForOrdersPerPatientWidgetAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForOrdersPerPatientWidget",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForOrdersPerPatientWidgetResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), new ActionParameterInfo("orderIds", typeof(HiXCollectionReference), orderIds), new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("filterLinkedObject", typeof(bool), filterLinkedObject), new ActionParameterInfo("onlyMyTasks", typeof(bool), onlyMyTasks), new ActionParameterInfo("specialismIds", typeof(HiXCollectionReference), specialismIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// dateFrom is a DateTime value boxed into the parameter list. Nothing here checks it, so
		/// default(DateTime) would be sent like any other date.
		/// </summary>
		public async Task<ExchangeCollection> GetOrdersForPatientAsync(DateTime dateFrom, HiXCollectionReference orderDefinitionIds, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetOrdersForPatientAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForPatient",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dateFrom", typeof(DateTime), dateFrom), new ActionParameterInfo("orderDefinitionIds", typeof(HiXCollectionReference), orderDefinitionIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Here the date parameter is named from rather than dateFrom. onlyPendingOrders and
		/// descriptionSearchQuery follow orderDefinitionIds, in that order, before options.
		/// </summary>
		public async Task<ExchangeCollection> GetOrdersForPatientV2Async(DateTime from, HiXCollectionReference orderDefinitionIds, bool onlyPendingOrders, string descriptionSearchQuery, ServiceQueryOptions options)
		{
			// The wire name from matches the C# parameter, which is legal only because from is a
			// contextual keyword in C#. The string, not the identifier, decides what the handler
			// sees.
			ActionInfo actionInfo = new ActionInfo("GetOrdersForPatientV2Async",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForPatientV2",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrdersForPatientV2Response",
				new ActionParameterInfo[]
				{new ActionParameterInfo("from", typeof(DateTime), from), new ActionParameterInfo("orderDefinitionIds", typeof(HiXCollectionReference), orderDefinitionIds), new ActionParameterInfo("onlyPendingOrders", typeof(bool), onlyPendingOrders), new ActionParameterInfo("descriptionSearchQuery", typeof(string), descriptionSearchQuery), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes only query options, so the handler receives a one-element parameter list and
		/// returns a collection.
		/// </summary>
		public async Task<ExchangeCollection> GetMyMobileOrderDefinitionsForAddingOrdersAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyMobileOrderDefinitionsForAddingOrdersAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetMyMobileOrderDefinitionsForAddingOrders",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetMyMobileOrderDefinitionsForAddingOrdersResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends only view options and expects a single ExchangeObject back.
		/// </summary>
		public async Task<ExchangeObject> GetOrderDefinitionForWoundFormAsync(ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetOrderDefinitionForWoundFormAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrderDefinitionForWoundForm",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrderDefinitionForWoundFormResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes a collection reference of orders plus one globalActionId and expects a collection
		/// back.
		/// </summary>
		public async Task<ExchangeCollection> DoGlobalActionAsync(HiXCollectionReference orderIds, HiXObjectReference globalActionId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("DoGlobalActionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/DoGlobalAction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/DoGlobalActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderIds", typeof(HiXCollectionReference), orderIds), new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes a single orderId instead of a collection and returns one ExchangeObject. It also
		/// adds the client capability list just before options.
		/// </summary>
		public async Task<ExchangeObject> DoGlobalActionV2Async(HiXObjectReference orderId, HiXObjectReference globalActionId, List<string> supportedClientCapabilities, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("DoGlobalActionV2Async",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/DoGlobalActionV2",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/DoGlobalActionV2Response",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId), new ActionParameterInfo("supportedClientCapabilities", typeof(List<string>), supportedClientCapabilities), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same parameter shape as DoGlobalActionV2Async, with transitionId in place of
		/// globalActionId.
		/// </summary>
		public async Task<ExchangeObject> DoTransitionAsync(HiXObjectReference orderId, HiXObjectReference transitionId, List<string> supportedClientCapabilities, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("DoTransitionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/DoTransition",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/DoTransitionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("transitionId", typeof(HiXObjectReference), transitionId), new ActionParameterInfo("supportedClientCapabilities", typeof(List<string>), supportedClientCapabilities), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Keyed by definitionId. The lookups that follow take orderId instead.
		/// </summary>
		public async Task<ExchangeCollection> GetPhysiciansForWorkflowAsync(HiXObjectReference definitionId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPhysiciansForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPhysiciansForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPhysiciansForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("definitionId", typeof(HiXObjectReference), definitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// One of several lookups that share the orderId plus query options shape and differ only
		/// in action name and URIs.
		/// </summary>
		public async Task<ExchangeCollection> GetPhysiciansLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPhysiciansLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPhysiciansLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPhysiciansLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// searchTerm sits between orderId and options and is passed as given.
		/// </summary>
		public async Task<ExchangeCollection> GetSearchablePhysiciansLookupAsync(HiXObjectReference orderId, string searchTerm, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetSearchablePhysiciansLookupAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetSearchablePhysiciansLookup",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetSearchablePhysiciansLookupResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("searchTerm", typeof(string), searchTerm), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same orderId plus options shape as GetPhysiciansLookupForWorkflowAsync.
		/// </summary>
		public async Task<ExchangeCollection> GetRequestingDepartmentsLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRequestingDepartmentsLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRequestingDepartmentsLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRequestingDepartmentsLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// startDate is a DateTime?. A null is boxed to a null parameter value, while a set value
		/// is boxed as a plain DateTime. The handler therefore sees either null or a DateTime,
		/// never a boxed Nullable.
		/// </summary>
		public async Task<ExchangeCollection> GetDBCLookupForWorkflowAsync(HiXObjectReference orderId, HiXObjectReference physicianId, HiXObjectReference locationId, DateTime? startDate, ServiceQueryOptions options)
		{
			// The declared type stays typeof(DateTime?) even though the boxed value is DateTime or
			// null, so the declared and runtime types can differ. Parameter order: orderId,
			// physicianId, locationId, startDate, options.
			ActionInfo actionInfo = new ActionInfo("GetDBCLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetDBCLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetDBCLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("startDate", typeof(DateTime?), startDate), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Again the orderId plus options shape; only the strings naming the action differ.
		/// </summary>
		public async Task<ExchangeCollection> GetChargeOrganizationsLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetChargeOrganizationsLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetChargeOrganizationsLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetChargeOrganizationsLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as the lookups above. Note that GetLocationsForWorkflowAsync further down
		/// takes no orderId.
		/// </summary>
		public async Task<ExchangeCollection> GetLocationsLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetLocationsLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetLocationsLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetLocationsLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// orderId plus query options, cast to ExchangeCollection.
		/// </summary>
		public async Task<ExchangeCollection> GetRolesLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRolesLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRolesLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRolesLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// orderId plus query options. GetPreparedRecipientsLookupAsync below adds an activityId to
		/// the same kind of lookup.
		/// </summary>
		public async Task<ExchangeCollection> GetRecipientsLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRecipientsLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRecipientsLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRecipientsLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Adds activityId after orderId. GetSearchablePreparedRecipientsLookupAsync then inserts
		/// searchTerm after activityId.
		/// </summary>
		public async Task<ExchangeCollection> GetPreparedRecipientsLookupAsync(HiXObjectReference orderId, HiXObjectReference activityId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPreparedRecipientsLookupAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPreparedRecipientsLookup",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPreparedRecipientsLookupResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("activityId", typeof(HiXObjectReference), activityId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Four parameters in order: orderId, activityId, searchTerm, options.
		/// </summary>
		public async Task<ExchangeCollection> GetSearchablePreparedRecipientsLookupAsync(HiXObjectReference orderId, HiXObjectReference activityId, string searchTerm, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetSearchablePreparedRecipientsLookupAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetSearchablePreparedRecipientsLookup",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetSearchablePreparedRecipientsLookupResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("activityId", typeof(HiXObjectReference), activityId), new ActionParameterInfo("searchTerm", typeof(string), searchTerm), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same orderId plus options shape as the other lookups.
		/// </summary>
		public async Task<ExchangeCollection> GetPrioritiesLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetPrioritiesLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPrioritiesLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetPrioritiesLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same orderId plus options shape; only the action strings change.
		/// </summary>
		public async Task<ExchangeCollection> GetConsultSettingsLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetConsultSettingsLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetConsultSettingsLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetConsultSettingsLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same orderId plus options shape, returning a collection.
		/// </summary>
		public async Task<ExchangeCollection> GetRecurrencePatternsLookupForWorkflowAsync(HiXObjectReference orderId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRecurrencePatternsLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRecurrencePatternsLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRecurrencePatternsLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends orderId and settingId with query options. NeedsSettingLinkedObjectForWorkflowAsync
		/// takes the same two references without options.
		/// </summary>
		public async Task<ExchangeCollection> GetSettingLinkedObjectLookupForWorkflowAsync(HiXObjectReference orderId, HiXObjectReference settingId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetSettingLinkedObjectLookupForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetSettingLinkedObjectLookupForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetSettingLinkedObjectLookupForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("settingId", typeof(HiXObjectReference), settingId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The only method here with a value-type result. It sends two references and no options.
		/// </summary>
		public async Task<bool> NeedsSettingLinkedObjectForWorkflowAsync(HiXObjectReference orderId, HiXObjectReference settingId)
		{
			// The final ActionInfo argument is false here, where every other method passes null.
			// The result type is typeof(bool).
			ActionInfo actionInfo = new ActionInfo("NeedsSettingLinkedObjectForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/NeedsSettingLinkedObjectForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/NeedsSettingLinkedObjectForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("settingId", typeof(HiXObjectReference), settingId)},
				typeof(bool), false);

			// Unboxing to bool succeeds for a boxed bool. A null result throws
			// NullReferenceException and a result of any other type throws InvalidCastException;
			// either one faults the returned task.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends repetitionId, the boxed startDateTime value and options, in that order, and
		/// expects one ExchangeObject.
		/// </summary>
		public async Task<ExchangeObject> GetRepetitionOrderForStartMomentAsync(HiXObjectReference repetitionId, DateTime startDateTime, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetRepetitionOrderForStartMomentAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRepetitionOrderForStartMoment",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetRepetitionOrderForStartMomentResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("repetitionId", typeof(HiXObjectReference), repetitionId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns an OrderModel, whereas DoGlobalActionV2Async returns an ExchangeObject for an
		/// orderId and a globalActionId.
		/// </summary>
		public async Task<OrderModel> TryGlobalActionAsync(HiXObjectReference orderId, HiXObjectReference globalActionId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("TryGlobalActionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/TryGlobalAction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/TryGlobalActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(OrderModel), null);

			return (OrderModel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Combines the repetitionId and startDateTime pair from
		/// GetRepetitionOrderForStartMomentAsync with a globalActionId, placed after startDateTime
		/// and before options.
		/// </summary>
		public async Task<OrderModel> TryGlobalActionForRepetitionOrderAsync(HiXObjectReference repetitionId, DateTime startDateTime, HiXObjectReference globalActionId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("TryGlobalActionForRepetitionOrderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/TryGlobalActionForRepetitionOrder",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/TryGlobalActionForRepetitionOrderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("repetitionId", typeof(HiXObjectReference), repetitionId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(OrderModel), null);

			return (OrderModel) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// values is a PostValues object rather than a dictionary. ValidateOrderFieldsAsync sends
		/// the same three parameters.
		/// </summary>
		public async Task<ExchangeObject> AddOrUpdateOrderFieldsAsync(HiXObjectReference orderId, PostValues values, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddOrUpdateOrderFieldsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/AddOrUpdateOrderFields",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/AddOrUpdateOrderFieldsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("values", typeof(PostValues), values), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends only draftOrderId and viewOptions.
		/// </summary>
		public async Task<ExchangeObject> FinalizeOrderAsync(HiXObjectReference draftOrderId, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("FinalizeOrderAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/FinalizeOrder",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/FinalizeOrderResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("draftOrderId", typeof(HiXObjectReference), draftOrderId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// elementsData sits between draftOrderId and viewOptions. It uses the ElementResultModel
		/// dictionary type also seen in ContinueWorkflowV3Async.
		/// </summary>
		public async Task<ExchangeObject> FinalizeOrderWithPostponedElementResultsAsync(HiXObjectReference draftOrderId, Dictionary<HiXObjectReference, ElementResultModel> elementsData, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("FinalizeOrderWithPostponedElementResultsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/FinalizeOrderWithPostponedElementResults",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/FinalizeOrderWithPostponedElementResultsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("draftOrderId", typeof(HiXObjectReference), draftOrderId), new ActionParameterInfo("elementsData", typeof(Dictionary<HiXObjectReference, ElementResultModel>), elementsData), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same parameters as FinalizeOrderAsync; only the action strings differ.
		/// </summary>
		public async Task<ExchangeObject> FinalizeOrderWithPostponedElementsAsync(HiXObjectReference draftOrderId, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("FinalizeOrderWithPostponedElementsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/FinalizeOrderWithPostponedElements",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/FinalizeOrderWithPostponedElementsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("draftOrderId", typeof(HiXObjectReference), draftOrderId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends orderNoteId with view options named viewOptions.
		/// </summary>
		public async Task<ExchangeObject> GetOrderNoteAsync(HiXObjectReference orderNoteId, ServiceViewOptions viewOptions)
		{
			ActionInfo actionInfo = new ActionInfo("GetOrderNoteAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrderNote",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOrderNoteResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderNoteId", typeof(HiXObjectReference), orderNoteId), new ActionParameterInfo("viewOptions", typeof(ServiceViewOptions), viewOptions)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// text is a plain string handed on as given and followed by options. An empty or null text
		/// reaches the handler unchanged by this method.
		/// </summary>
		public async Task<ExchangeObject> UpdateOrderNoteAsync(HiXObjectReference orderNoteId, string text, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateOrderNoteAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/UpdateOrderNote",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/UpdateOrderNoteResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderNoteId", typeof(HiXObjectReference), orderNoteId), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Has an identical parameter list to AddOrUpdateOrderFieldsAsync, so only the action URI
		/// distinguishes the two calls.
		/// </summary>
		public async Task<ExchangeObject> ValidateOrderFieldsAsync(HiXObjectReference orderId, PostValues values, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("ValidateOrderFieldsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/ValidateOrderFields",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/ValidateOrderFieldsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("values", typeof(PostValues), values), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes no options parameter. The result is cast to OutputActivityProcessData rather than
		/// to an exchange type, so a handler returning an ExchangeObject here faults the task.
		/// </summary>
		public async Task<OutputActivityProcessData> GetOutputActivityProcessDataAsync(HiXObjectReference orderId, HiXObjectReference activityId)
		{
			ActionInfo actionInfo = new ActionInfo("GetOutputActivityProcessDataAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOutputActivityProcessData",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetOutputActivityProcessDataResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("orderId", typeof(HiXObjectReference), orderId), new ActionParameterInfo("activityId", typeof(HiXObjectReference), activityId)},
				typeof(OutputActivityProcessData), null);

			return (OutputActivityProcessData) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends options only, with no order or definition reference, unlike
		/// GetLocationsLookupForWorkflowAsync.
		/// </summary>
		public async Task<ExchangeCollection> GetLocationsForWorkflowAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetLocationsForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetLocationsForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetLocationsForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends options only and returns a collection, like GetLocationsForWorkflowAsync.
		/// </summary>
		public async Task<ExchangeCollection> GetDepartmentsForWorkflowAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetDepartmentsForWorkflowAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetDepartmentsForWorkflow",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IOrderService/GetDepartmentsForWorkflowResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
