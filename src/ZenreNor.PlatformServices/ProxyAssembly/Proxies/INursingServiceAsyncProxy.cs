/*
 * Client-side stub for the nursing service contract in which every operation is asynchronous. Each
 * method describes one call as an ActionInfo and awaits the transport function supplied at
 * construction. The ActionInfo carries the method name with its Async suffix, an action URI and a
 * response URI whose last segment is the operation name without that suffix, and the arguments as
 * name, type and value triples in signature order. It also carries the declared result type and
 * that type's default value. Every method in this class awaits _workAsyncFunc without capturing
 * the synchronization context, then casts the boxed result to the declared return type.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for INursingService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class INursingServiceAsyncProxy : ZenreNor.PlatformServices.Nursing.Contracts.INursingServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Synchronous transport delegate, taken in the same shape as the factory signature. Every
		/// method in this class routes its call through _workAsyncFunc instead.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Asynchronous transport that every operation awaits. It receives the ActionInfo and must
		/// return a task whose result already has the declared return type. A null task makes the
		/// await throw NullReferenceException, which surfaces through the task that the proxy
		/// method returns.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Creates a proxy over the given delegates without validating them. A null delegate is
		/// stored as is and fails only when an operation is invoked.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new INursingServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Each operation is an async method, so a null _workAsyncFunc does not throw from the call
		/// itself. The NullReferenceException is captured in the returned task and rethrown when
		/// the caller awaits it.
		/// </summary>
		public INursingServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Queries over a date range. The two DateTime values are sent as given, with no check that
		/// startDate precedes endDate. desiredViews is sent under that exact parameter name, which
		/// differs from the desiredViewIds name used by the sibling diagnosis and report queries.
		/// </summary>
		public async Task<ExchangeCollection> GetNursingDiagnosesForPatientAsync(DateTime startDate, DateTime endDate, HiXCollectionReference desiredViews, ServiceQueryOptions options)
		{
			// Each parameter gets an explicit typeof rather than the runtime type of its value. So
			// a null reference argument, such as desiredViews or options, is still described with
			// its declared type. The last argument, null, is the default of the ExchangeCollection
			// return type.
			ActionInfo actionInfo = new ActionInfo("GetNursingDiagnosesForPatientAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingDiagnosesForPatient",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingDiagnosesForPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("desiredViews", typeof(HiXCollectionReference), desiredViews), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// Because of ConfigureAwait(false), the cast and return run on whatever thread
			// completes the transport task, not on the caller's context. A null result passes
			// through the reference cast as null. A result of another type throws
			// InvalidCastException inside the returned task.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes only the query options, so the parameter array has a single entry. Null options
		/// still send an entry named options, with a null value.
		/// </summary>
		public async Task<ExchangeCollection> GetMyAllowedNursingViewsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyAllowedNursingViewsAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetMyAllowedNursingViews",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetMyAllowedNursingViewsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the selected view first, then the time window, then the options, in signature
		/// order. Arguments travel as named, ordered entries, so renaming or reordering a parameter
		/// here changes what is sent.
		/// </summary>
		public async Task<ExchangeCollection> GetNursingActivitiesForPatientAsync(HiXObjectReference selectedViewId, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetNursingActivitiesForPatientAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingActivitiesForPatient",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingActivitiesForPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("selectedViewId", typeof(HiXObjectReference), selectedViewId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetMyNursingActivityViewsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyNursingActivityViewsAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetMyNursingActivityViews",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetMyNursingActivityViewsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns a single ExchangeObject instead of a collection. The moment is one DateTime, and
		/// ServiceViewOptions takes the place of the ServiceQueryOptions used by the collection
		/// queries.
		/// </summary>
		public async Task<ExchangeObject> GetNursingActivityViewAsync(HiXObjectReference selectedViewId, DateTime dateTime, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetNursingActivityViewAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingActivityView",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingActivityViewResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("selectedViewId", typeof(HiXObjectReference), selectedViewId), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetNursingActivityAsync(HiXObjectReference activityId, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetNursingActivityAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingActivity",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingActivityResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("activityId", typeof(HiXObjectReference), activityId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Parameterless check: an empty parameter array is still passed. The default-value slot
		/// holds false, the default of bool.
		/// </summary>
		public async Task<bool> CanAddActivityAsync()
		{
			ActionInfo actionInfo = new ActionInfo("CanAddActivityAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/CanAddActivity",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/CanAddActivityResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			// Unboxing to bool differs from the reference casts. A null result throws
			// NullReferenceException, and a boxed value of any other type throws
			// InvalidCastException; both surface when the returned task is awaited.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Has the same parameter list as AddNoteActivityAsync. The two differ only in the method
		/// name and the two URIs, so all three strings must change together when either operation
		/// is copied or renamed.
		/// </summary>
		public async Task<ExchangeObject> AddTextOrderActivityAsync(HiXObjectReference selectedViewId, HiXObjectReference viewItemId, string text, DateTime dateTime, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddTextOrderActivityAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/AddTextOrderActivity",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/AddTextOrderActivityResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("selectedViewId", typeof(HiXObjectReference), selectedViewId), new ActionParameterInfo("viewItemId", typeof(HiXObjectReference), viewItemId), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> AddNoteActivityAsync(HiXObjectReference selectedViewId, HiXObjectReference viewItemId, string text, DateTime dateTime, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddNoteActivityAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/AddNoteActivity",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/AddNoteActivityResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("selectedViewId", typeof(HiXObjectReference), selectedViewId), new ActionParameterInfo("viewItemId", typeof(HiXObjectReference), viewItemId), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Has the same four-parameter shape as GetReportsForPatientAsync, and here the collection
		/// argument is named desiredViewIds.
		/// </summary>
		public async Task<ExchangeCollection> GetNursingDiagnosisCategoriesAsync(DateTime startDate, DateTime endDate, HiXCollectionReference desiredViewIds, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetNursingDiagnosisCategoriesAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingDiagnosisCategories",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingDiagnosisCategoriesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends careInstanceTypeId as the fourth entry, after desiredViewIds and before options.
		/// Its position follows the method signature, not the end of the list.
		/// </summary>
		public async Task<ExchangeCollection> GetNursingDiagnosisCategoriesForCareInstanceTypeAsync(DateTime startDate, DateTime endDate, HiXCollectionReference desiredViewIds, HiXObjectReference careInstanceTypeId, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetNursingDiagnosisCategoriesForCareInstanceTypeAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingDiagnosisCategoriesForCareInstanceType",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingDiagnosisCategoriesForCareInstanceTypeResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("careInstanceTypeId", typeof(HiXObjectReference), careInstanceTypeId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Another parameterless boolean query, unboxed exactly like CanAddActivityAsync. A null
		/// reply therefore faults the task instead of yielding false.
		/// </summary>
		public async Task<bool> HasCareInstanceTypeFilteringEnabledAsync()
		{
			ActionInfo actionInfo = new ActionInfo("HasCareInstanceTypeFilteringEnabledAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/HasCareInstanceTypeFilteringEnabled",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/HasCareInstanceTypeFilteringEnabledResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetReportsForPatientAsync(DateTime startDate, DateTime endDate, HiXCollectionReference desiredViewIds, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetReportsForPatientAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetReportsForPatient",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetReportsForPatientResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same parameters as GetReportsForPatientAsync. Only the name and the URIs
		/// select the structured-report operation.
		/// </summary>
		public async Task<ExchangeCollection> GetReportsForPatientWithStructuredReportAsync(DateTime startDate, DateTime endDate, HiXCollectionReference desiredViewIds, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetReportsForPatientWithStructuredReportAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetReportsForPatientWithStructuredReport",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetReportsForPatientWithStructuredReportResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// searchText sits third, between the date range and desiredViewIds. A null or empty string
		/// is sent unchanged, since nothing here checks it.
		/// </summary>
		public async Task<ExchangeCollection> GetReportsForPatientForSearchTermAsync(DateTime startDate, DateTime endDate, string searchText, HiXCollectionReference desiredViewIds, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetReportsForPatientForSearchTermAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetReportsForPatientForSearchTerm",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetReportsForPatientForSearchTermResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("desiredViewIds", typeof(HiXCollectionReference), desiredViewIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetMySearchHistoryAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMySearchHistoryAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetMySearchHistory",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetMySearchHistoryResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Write operation: the report text and its timestamp are sent together with the problem
		/// registration. The returned ExchangeObject is whatever the transport yields, possibly
		/// null.
		/// </summary>
		public async Task<ExchangeObject> AddReportAsync(HiXObjectReference problemRegistrationId, DateTime dateTimeAdded, string text, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("AddReportAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/AddReport",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/AddReportResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("problemRegistrationId", typeof(HiXObjectReference), problemRegistrationId), new ActionParameterInfo("dateTimeAdded", typeof(DateTime), dateTimeAdded), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same problemRegistrationId as AddReportAsync. The result is unboxed to bool,
		/// so a null reply faults the returned task instead of giving false.
		/// </summary>
		public async Task<bool> CanAddReportAsync(HiXObjectReference problemRegistrationId)
		{
			ActionInfo actionInfo = new ActionInfo("CanAddReportAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/CanAddReport",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/CanAddReportResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("problemRegistrationId", typeof(HiXObjectReference), problemRegistrationId)},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Identifies the report by reportId rather than by problemRegistrationId. updateDateTime
		/// and text are sent as given.
		/// </summary>
		public async Task<ExchangeObject> UpdateReportAsync(HiXObjectReference reportId, DateTime updateDateTime, string text, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("UpdateReportAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/UpdateReport",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/UpdateReportResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("updateDateTime", typeof(DateTime), updateDateTime), new ActionParameterInfo("text", typeof(string), text), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The five flags are sent as separate bool entries in signature order, each boxed into its
		/// parameter info. Swapping two of the value variables would still compile, since they
		/// share a type, but would send those values under each other's names.
		/// </summary>
		public async Task<ExchangeCollection> GetMyPredefinedTextExecutorsForNursingReportAsync(HiXObjectReference problemRegistrationId, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyPredefinedTextExecutorsForNursingReportAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetMyPredefinedTextExecutorsForNursingReport",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetMyPredefinedTextExecutorsForNursingReportResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("problemRegistrationId", typeof(HiXObjectReference), problemRegistrationId), new ActionParameterInfo("plainText", typeof(bool), plainText), new ActionParameterInfo("simpleInputField", typeof(bool), simpleInputField), new ActionParameterInfo("simpleOptionList", typeof(bool), simpleOptionList), new ActionParameterInfo("collectionInputFieldWithUI", typeof(bool), collectionInputFieldWithUI), new ActionParameterInfo("nestedPredefinedText", typeof(bool), nestedPredefinedText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends three object references in the order predefinedTextId, dictionaryLinkId,
		/// problemRegistrationId. The result is a string, so the default slot holds null and a null
		/// reply stays null.
		/// </summary>
		public async Task<string> ExecutePlainTextPredefinedTextForProblemRegistrationAsync(HiXObjectReference predefinedTextId, HiXObjectReference dictionaryLinkId, HiXObjectReference problemRegistrationId)
		{
			ActionInfo actionInfo = new ActionInfo("ExecutePlainTextPredefinedTextForProblemRegistrationAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/ExecutePlainTextPredefinedTextForProblemRegistration",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/ExecutePlainTextPredefinedTextForProblemRegistrationResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("predefinedTextId", typeof(HiXObjectReference), predefinedTextId), new ActionParameterInfo("dictionaryLinkId", typeof(HiXObjectReference), dictionaryLinkId), new ActionParameterInfo("problemRegistrationId", typeof(HiXObjectReference), problemRegistrationId)},
				typeof(string), null);

			return (string) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetNursingCareInstanceTypesAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetNursingCareInstanceTypesAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingCareInstanceTypes",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetNursingCareInstanceTypesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// DateTime is a value type, so the default-value slot receives default(DateTime), which is
		/// DateTime.MinValue, instead of null.
		/// </summary>
		public async Task<DateTime> GetDateTimeForLastReportAsync()
		{
			ActionInfo actionInfo = new ActionInfo("GetDateTimeForLastReportAsync",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetDateTimeForLastReport",
				"http://schemas.vendor.example/platformservices/servicecontract/INursingService/GetDateTimeForLastReportResponse",
				new ActionParameterInfo[]
				{},
				typeof(DateTime), default(DateTime));

			// Unboxing to DateTime throws NullReferenceException on a null result. So the task
			// only completes successfully when the transport yields a boxed DateTime.
			return (DateTime) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
