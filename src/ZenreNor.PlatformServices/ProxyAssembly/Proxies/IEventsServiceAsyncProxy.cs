/*
 * Implements the async events contract as thin wrappers that describe each call as an ActionInfo
 * and await the workAsyncFunc delegate supplied at construction. Each method packs its arguments,
 * in parameter order, into ActionParameterInfo entries tagged with their declared types. Alongside
 * them go the method name, a request and a response action string, the return type and that type's
 * default value. The awaited object is then cast to the contract's return type, so the delegate
 * alone determines transport, errors and results. Apart from the two readonly delegates no state
 * is shared between calls, and no call depends on another having run first.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IEventsService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IEventsServiceAsyncProxy : ZenreNor.PlatformServices.Measurements.Contracts.IEventsServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Delegate that maps an ActionInfo straight to an object, without a Task; stored once by
		/// the constructor.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Awaited by every method below; its result must match each method's return type, or be
		/// null for reference results, or the casts throw.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Matches the CreateServiceProxyDelegate shape so NewProxyDelegate can hand it out; every
		/// call builds a new proxy around the given delegates.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IEventsServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// No argument checks are made, so a null workAsyncFunc only shows up as a
		/// NullReferenceException when a method is first awaited.
		/// </summary>
		public IEventsServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<int> GetEventCountAsync(HiXObjectReference dataObject, HiXCollectionReference categories, DateTime from, DateTime to)
		{
			// Entries run dataObject, categories, from, to, with each DateTime boxed under
			// typeof(DateTime); nothing checks that from precedes to, so a reversed range is
			// passed on as given. default(int) is 0, matching typeof(int).
			ActionInfo actionInfo = new ActionInfo("GetEventCountAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventCount",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventCountResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject), new ActionParameterInfo("categories", typeof(HiXCollectionReference), categories), new ActionParameterInfo("from", typeof(DateTime), from), new ActionParameterInfo("to", typeof(DateTime), to)},
				typeof(int), default(int));

			// Unboxing to int needs exactly a boxed int: a boxed long such as 5L throws
			// InvalidCastException even though the value fits, and a null result throws
			// NullReferenceException.
			return (int) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetEventsAsync(HiXObjectReference dataObject, HiXCollectionReference categories, DateTime from, DateTime to, ServiceQueryOptions options)
		{
			// The same four leading entries as GetEventCountAsync, plus options last, so the two
			// calls describe the same selection and differ only in return type and action strings.
			ActionInfo actionInfo = new ActionInfo("GetEventsAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEvents",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventsResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject), new ActionParameterInfo("categories", typeof(HiXCollectionReference), categories), new ActionParameterInfo("from", typeof(DateTime), from), new ActionParameterInfo("to", typeof(DateTime), to), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// A null from the delegate passes through the reference cast and reaches the caller as
			// a null collection.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetEventAsync(HiXObjectReference eventId, ServiceViewOptions options)
		{
			// Returns one event as an ExchangeObject; the entry names are literals, so renaming
			// eventId in the signature would not change the name inside the ActionInfo.
			ActionInfo actionInfo = new ActionInfo("GetEventAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEvent",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("eventId", typeof(HiXObjectReference), eventId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetEventTypesForDataObjectAsync(HiXObjectReference dataObject, DateTime from, DateTime to, ServiceQueryOptions options)
		{
			// Takes the data object and date range but no categories, unlike GetEventsAsync; the
			// entries run dataObject, from, to, options.
			ActionInfo actionInfo = new ActionInfo("GetEventTypesForDataObjectAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventTypesForDataObject",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventTypesForDataObjectResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject), new ActionParameterInfo("from", typeof(DateTime), from), new ActionParameterInfo("to", typeof(DateTime), to), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetActionAsync(HiXObjectReference action, ServiceViewOptions options)
		{
			// The argument named action is wrapped as a HiXObjectReference entry; it is unrelated
			// to the actionInfo local, which describes the call itself.
			ActionInfo actionInfo = new ActionInfo("GetActionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetAction",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetActionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("action", typeof(HiXObjectReference), action), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> IsEditingAllowedForEventAsync(HiXObjectReference sessionEvent)
		{
			// A single reference entry and a bool result, whose default false is given alongside
			// typeof(bool).
			ActionInfo actionInfo = new ActionInfo("IsEditingAllowedForEventAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/IsEditingAllowedForEvent",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/IsEditingAllowedForEventResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent)},
				typeof(bool), false);

			// A null or non-bool result makes this unboxing throw instead of returning false, so a
			// missing answer reaches the awaiting caller as an exception.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> CreateEventDraftByEventDefinitionAsync(HiXObjectReference eventDefinition, HiXObjectReference session, ServiceViewOptions options)
		{
			// eventDefinition precedes session in the entries, matching the parameter order;
			// because both are HiXObjectReference, swapped arguments at a call site are not caught
			// here.
			ActionInfo actionInfo = new ActionInfo("CreateEventDraftByEventDefinitionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventDefinition",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventDefinitionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("eventDefinition", typeof(HiXObjectReference), eventDefinition), new ActionParameterInfo("session", typeof(HiXObjectReference), session), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> RegisterEventByTemplateAndSessionAsync(HiXObjectReference eventDefinition, HiXObjectReference session, ServiceViewOptions options)
		{
			// Its arguments and their order are identical to
			// CreateEventDraftByEventDefinitionAsync; only the method name and action strings tell
			// the two calls apart.
			ActionInfo actionInfo = new ActionInfo("RegisterEventByTemplateAndSessionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/RegisterEventByTemplateAndSession",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/RegisterEventByTemplateAndSessionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("eventDefinition", typeof(HiXObjectReference), eventDefinition), new ActionParameterInfo("session", typeof(HiXObjectReference), session), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> CreateEventDraftByEventAsync(HiXObjectReference sessionEvent, ServiceViewOptions options)
		{
			// Shares its argument list and result type with CreateEventDraftByEventAndCloseAsync;
			// the ActionInfo differs only in name and action strings.
			ActionInfo actionInfo = new ActionInfo("CreateEventDraftByEventAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEvent",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> CreateEventDraftByEventAndCloseAsync(HiXObjectReference sessionEvent, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("CreateEventDraftByEventAndCloseAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventAndClose",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventAndCloseResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> PauseEventAndCommitAsync(HiXObjectReference sessionEvent)
		{
			// Takes no options and returns bool, unlike RestartTimerEventAndCommitAsync below,
			// which takes options and returns an ExchangeObject.
			ActionInfo actionInfo = new ActionInfo("PauseEventAndCommitAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/PauseEventAndCommit",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/PauseEventAndCommitResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent)},
				typeof(bool), false);

			// The same unboxing rule as the other bool results applies: a null result throws
			// rather than reading as false.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> RestartTimerEventAndCommitAsync(HiXObjectReference sessionEvent, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("RestartTimerEventAndCommitAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/RestartTimerEventAndCommit",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/RestartTimerEventAndCommitResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetPhysicianLookupCollectionForEventsFieldAsync(HiXObjectReference draftSessionEvent, string fieldName, ServiceQueryOptions options)
		{
			// fieldName is the only string argument in this class; it is wrapped with
			// typeof(string) and passed as given, so a null or empty name is not rejected here.
			ActionInfo actionInfo = new ActionInfo("GetPhysicianLookupCollectionForEventsFieldAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetPhysicianLookupCollectionForEventsField",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetPhysicianLookupCollectionForEventsFieldResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent), new ActionParameterInfo("fieldName", typeof(string), fieldName), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> SaveEventDraftToObjectAsync(HiXObjectReference draftSessionEvent, ServiceViewOptions options)
		{
			// Only draftSessionEvent and options become entries, in that order; the result is cast
			// as an ExchangeObject, so null passes through.
			ActionInfo actionInfo = new ActionInfo("SaveEventDraftToObjectAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/SaveEventDraftToObject",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/SaveEventDraftToObjectResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> PostEventDraftValuesAsync(HiXObjectReference draftSessionEvent, EventPostData postData, ServiceViewOptions options)
		{
			// postData is wrapped under its declared type EventPostData between the draft
			// reference and options; the proxy does not inspect or validate it.
			ActionInfo actionInfo = new ActionInfo("PostEventDraftValuesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/PostEventDraftValues",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/PostEventDraftValuesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent), new ActionParameterInfo("postData", typeof(EventPostData), postData), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetQuestionnairesWithoutStandardForEventDraftAsync(HiXObjectReference draftSessionEvent, ServiceQueryOptions options)
		{
			// Two entries, the draft reference and then options; the collection result follows the
			// same null-passing cast as the other collection calls.
			ActionInfo actionInfo = new ActionInfo("GetQuestionnairesWithoutStandardForEventDraftAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetQuestionnairesWithoutStandardForEventDraft",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetQuestionnairesWithoutStandardForEventDraftResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetEventDefinitionsForMeasurementSessionAsync(HiXObjectReference measurementSession, HiXCollectionReference inputTemplates, bool includeExpired, ServiceQueryOptions options)
		{
			// includeExpired is boxed with typeof(bool); the entries run measurementSession,
			// inputTemplates, includeExpired, options.
			ActionInfo actionInfo = new ActionInfo("GetEventDefinitionsForMeasurementSessionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventDefinitionsForMeasurementSession",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventDefinitionsForMeasurementSessionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("measurementSession", typeof(HiXObjectReference), measurementSession), new ActionParameterInfo("inputTemplates", typeof(HiXCollectionReference), inputTemplates), new ActionParameterInfo("includeExpired", typeof(bool), includeExpired), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetEventTypesForMeasurementSessionAsync(HiXObjectReference measurementSession, bool includeExpired, ServiceQueryOptions options)
		{
			// The same as the definitions call without inputTemplates, so the entries run
			// measurementSession, includeExpired, options.
			ActionInfo actionInfo = new ActionInfo("GetEventTypesForMeasurementSessionAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventTypesForMeasurementSession",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventTypesForMeasurementSessionResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("measurementSession", typeof(HiXObjectReference), measurementSession), new ActionParameterInfo("includeExpired", typeof(bool), includeExpired), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> DeleteDraftEventAsync(HiXObjectReference draftSessionEvent)
		{
			// The deletion result is unboxed to bool like the others, so only an actual boxed bool
			// from the delegate yields true or false.
			ActionInfo actionInfo = new ActionInfo("DeleteDraftEventAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/DeleteDraftEvent",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/DeleteDraftEventResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent)},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> DeleteEventAsync(HiXObjectReference sessionEvent)
		{
			// Mirrors DeleteDraftEventAsync, but the single entry is named sessionEvent rather
			// than draftSessionEvent, although both are HiXObjectReference.
			ActionInfo actionInfo = new ActionInfo("DeleteEventAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/DeleteEvent",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/DeleteEventResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent)},
				typeof(bool), false);

			// ConfigureAwait(false) lets the cast run without returning to the caller's
			// synchronization context, as in every method here.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
