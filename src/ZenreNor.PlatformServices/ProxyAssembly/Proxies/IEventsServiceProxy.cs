/*
 * Implements the events service contract as a proxy that does no work of its own: each contract
 * method packs its call into an ActionInfo and hands it to a handler delegate supplied at
 * construction. The ActionInfo holds the operation name, a request and a response action
 * identifier, one ActionParameterInfo per argument, the declared return type and that type's
 * default value. The method then calls the synchronous handler once and casts the returned object
 * to the contract's return type. NewProxyDelegate and NewProxy expose construction through
 * CreateServiceProxyDelegate. The only state is the two handlers set in the constructor, and no
 * method depends on another having run first.
 */
#pragma warning disable CS1591

using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
    /// <summary>
    /// Implements both the contract and IServiceProxy, so one instance can be handed out wherever
    /// either is expected; sealed, so no subclass can be derived from it.
    /// </summary>
    public sealed class IEventsServiceProxy : IEventsService, IServiceProxy {


        /// <summary>
        /// Synchronous handler that every contract method here calls. It gets the built ActionInfo
        /// and must return an object whose runtime type fits the cast at the call site, for example
        /// a boxed int for GetEventCount or a boxed bool for the delete methods.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
        /// <summary>
        /// Returns NewProxy as a CreateServiceProxyDelegate, so a caller can build proxies through
        /// the delegate without naming this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() {
            return NewProxy;
        }

        /// <summary>
        /// Has the shape CreateServiceProxyDelegate expects. It passes both handlers unchanged to
        /// the constructor and returns the new instance typed as IServiceProxy, so each call yields
        /// a separate proxy.
        /// </summary>
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            return new IEventsServiceProxy(workFunc, workAsyncFunc);
        }
        

        /// <summary>
        /// Stores both handlers without checking them. If workFunc is null, construction still
        /// succeeds, and the first contract call throws NullReferenceException when it invokes the
        /// delegate.
        /// </summary>
        public IEventsServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>Gets the amount of events filtered by the specified categories, dates and data object.</summary>
        ///
        /// <param name="dataObject">The data object reference.</param>
        /// <param name="categories">The event categories.</param>
        /// <param name="from">The minimal start date.</param>
        /// <param name="to">The maximal start date</param>
        public int GetEventCount([DisableHiXClassIdValidation]HiXObjectReference dataObject, [HiXClassId("METINGEN_TYPEVENT")][HiXParameter(AllowNull=true)]HiXCollectionReference categories, DateTime from, DateTime to) {
            // Builds the call description. The parameter entries follow declaration order
            // (dataObject, categories, from, to), and each pairs the C# parameter name as a string
            // with the parameter's static type and value. Because the type is given explicitly, a
            // null categories is still recorded as ("categories", HiXCollectionReference, null).
            // The last two arguments give the return type int and default(int), which is 0.
            ActionInfo actionInfo = new ActionInfo(
                "GetEventCount",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventCount",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventCountResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject), new ActionParameterInfo("categories", typeof(HiXCollectionReference), categories), new ActionParameterInfo("from", typeof(DateTime), from), new ActionParameterInfo("to", typeof(DateTime), to) }
                , typeof(int), default(int)
            );
            // Unboxing cast. The handler must return a boxed int: a returned 7 gives 7, a null
            // throws NullReferenceException, and a boxed long throws InvalidCastException even
            // when its value would fit.
            return (int)_workFunc(actionInfo);
        }
        
        /// <summary>Gets a page of events filtered by the specified categories, dates and data object.</summary>
        ///
        /// <param name="dataObject">The data object reference.</param>
        /// <param name="categories">The event categories.</param>
        /// <param name="from">The minimal start date.</param>
        /// <param name="to">The maximal start date</param>
        /// <param name="options">The possibilities to limit the amount of results</param>
        public ExchangeCollection GetEvents([DisableHiXClassIdValidation]HiXObjectReference dataObject, [HiXClassId("METINGEN_TYPEVENT")][HiXParameter(AllowNull=true)]HiXCollectionReference categories, DateTime from, DateTime to, ServiceQueryOptions options) {
            // Same four entries as GetEventCount with options appended as a fifth. Both methods
            // share the same name strings and order for the common filters, so a handler can read
            // them the same way for both operations.
            ActionInfo actionInfo = new ActionInfo(
                "GetEvents",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEvents",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventsResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject), new ActionParameterInfo("categories", typeof(HiXCollectionReference), categories), new ActionParameterInfo("from", typeof(DateTime), from), new ActionParameterInfo("to", typeof(DateTime), to), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }
                , typeof(ExchangeCollection), default(ExchangeCollection)
            );
            // Reference cast. A null from the handler comes back as null to the caller without an
            // exception, while an object of any other type throws InvalidCastException.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        
        /// <summary>Gets an event based on its id.</summary>
        ///
        /// <param name="eventId">The id of the event.</param>
        /// <param name="options">The view options</param>
        public ExchangeObject GetEvent([HiXClassId(ClassId = "METINGEN_EVENTS")]HiXObjectReference eventId, ServiceViewOptions options) {
            // The string names in each entry repeat the C# parameter names. If a parameter is
            // renamed, its string has to be changed by hand, because the compiler does not check
            // that the two stay in step.
            ActionInfo actionInfo = new ActionInfo(
                "GetEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("eventId", typeof(HiXObjectReference), eventId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // The recorded default for ExchangeObject is null, since default of a reference type
            // is null. The returned value is whatever the handler produced, cast to
            // ExchangeObject.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Gets the distinct event types for the specified data object and date range.
        /// </summary>
        public ExchangeCollection GetEventTypesForDataObject([DisableHiXClassIdValidation]HiXObjectReference dataObject, DateTime from, DateTime to, ServiceQueryOptions options) {
            // Unlike GetEvents there is no categories entry, so the list holds four items:
            // dataObject, from, to and options. A handler that reads entries by position would see
            // options at index 3 here but at index 4 in GetEvents.
            ActionInfo actionInfo = new ActionInfo(
                "GetEventTypesForDataObject",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventTypesForDataObject",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventTypesForDataObjectResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("dataObject", typeof(HiXObjectReference), dataObject), new ActionParameterInfo("from", typeof(DateTime), from), new ActionParameterInfo("to", typeof(DateTime), to), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }
                , typeof(ExchangeCollection), default(ExchangeCollection)
            );
            // The result comes only from the handler; the proxy does not filter or dedupe it,
            // whatever the summary says about distinct types.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Gets the session action with the given id.
        /// </summary>
        public ExchangeObject GetAction([HiXClassId(ClassId = "METINGEN_SESSACTI")]HiXObjectReference action, ServiceViewOptions options) {
            // The single reference argument is recorded under the name action. The operation name
            // string and the C# method name are identical, as they are for every method in this
            // class.
            ActionInfo actionInfo = new ActionInfo(
                "GetAction",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetAction",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetActionResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("action", typeof(HiXObjectReference), action), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // A null result passes through as null; any non-ExchangeObject result throws
            // InvalidCastException.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Returns whether it's allowed to edit the measurement session on which the event has been recorded.
        /// </summary>
        public bool IsEditingAllowedForEvent([HiXClassId(ClassId = "METINGEN_EVENTS")]HiXObjectReference sessionEvent) {
            // The list has a single entry, named sessionEvent. The recorded return type is bool
            // with default false.
            ActionInfo actionInfo = new ActionInfo(
                "IsEditingAllowedForEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/IsEditingAllowedForEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/IsEditingAllowedForEventResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent) }
                , typeof(bool), default(bool)
            );
            // Unboxing to bool. A null from the handler throws NullReferenceException rather than
            // yielding false, even though false is the default recorded in actionInfo.
            return (bool)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Creates an event instance based on a system event.
        /// </summary>
        public ExchangeObject CreateEventDraftByEventDefinition([HiXClassId(ClassId = "METINGEN_INVEVENT")]HiXObjectReference eventDefinition, [HiXClassId(ClassId = "METINGEN_MEETSESS")]HiXObjectReference session, ServiceViewOptions options) {
            // Three entries in order: eventDefinition, session, options. The list matches
            // RegisterEventByTemplateAndSession exactly, so only the operation name and action
            // identifiers tell the two calls apart.
            ActionInfo actionInfo = new ActionInfo(
                "CreateEventDraftByEventDefinition",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventDefinition",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventDefinitionResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("eventDefinition", typeof(HiXObjectReference), eventDefinition), new ActionParameterInfo("session", typeof(HiXObjectReference), session), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // Returns the handler's object as ExchangeObject; the proxy itself creates or saves
            // nothing.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Creates and saves an event of the given system event type from the specified measurement session.
        /// </summary>
        public ExchangeObject RegisterEventByTemplateAndSession([HiXClassId(ClassId = "METINGEN_INVEVENT")]HiXObjectReference eventDefinition, [HiXClassId(ClassId = "METINGEN_MEETSESS")]HiXObjectReference session, ServiceViewOptions options) {
            // Same parameter list as CreateEventDraftByEventDefinition, but a different operation
            // name and different action identifiers. A handler that ignored the name could not
            // distinguish the two.
            ActionInfo actionInfo = new ActionInfo(
                "RegisterEventByTemplateAndSession",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/RegisterEventByTemplateAndSession",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/RegisterEventByTemplateAndSessionResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("eventDefinition", typeof(HiXObjectReference), eventDefinition), new ActionParameterInfo("session", typeof(HiXObjectReference), session), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // Single handler call per invocation, so a failing handler surfaces its exception
            // straight to the caller with no retry here.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Creates an event draft by the given event.
        /// </summary>
        public ExchangeObject CreateEventDraftByEvent([HiXClassId(ClassId = "METINGEN_EVENTS")]HiXObjectReference sessionEvent, ServiceViewOptions options) {
            // Shares its two-entry list (sessionEvent, options) with
            // CreateEventDraftByEventAndClose; only the operation name and identifiers differ.
            ActionInfo actionInfo = new ActionInfo(
                "CreateEventDraftByEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // The cast is the only post-processing; the result is not inspected or wrapped.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Creates an event draft by the given event, and closes this event.
        /// </summary>
        public ExchangeObject CreateEventDraftByEventAndClose([HiXClassId(ClassId = "METINGEN_EVENTS")]HiXObjectReference sessionEvent, ServiceViewOptions options) {
            // Same inputs as CreateEventDraftByEvent, sent under its own operation name. Whatever
            // closing the summary describes is left entirely to the handler.
            ActionInfo actionInfo = new ActionInfo(
                "CreateEventDraftByEventAndClose",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventAndClose",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/CreateEventDraftByEventAndCloseResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // Null passes through; a wrong runtime type throws InvalidCastException.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Pause an event.
        /// </summary>
        public bool PauseEventAndCommit([HiXClassId(ClassId = "METINGEN_EVENTS")]HiXObjectReference sessionEvent) {
            // Takes only sessionEvent and no options, and records bool as the return type.
            ActionInfo actionInfo = new ActionInfo(
                "PauseEventAndCommit",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/PauseEventAndCommit",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/PauseEventAndCommitResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent) }
                , typeof(bool), default(bool)
            );
            // The handler must return a boxed bool; null throws NullReferenceException and a boxed
            // int throws InvalidCastException.
            return (bool)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Restarts the timers of an event.
        /// </summary>
        public ExchangeObject RestartTimerEventAndCommit([HiXClassId(ClassId = "METINGEN_EVENTS")]HiXObjectReference sessionEvent, ServiceViewOptions options) {
            // Unlike PauseEventAndCommit, this call carries options and expects an ExchangeObject
            // back rather than a bool.
            ActionInfo actionInfo = new ActionInfo(
                "RestartTimerEventAndCommit",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/RestartTimerEventAndCommit",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/RestartTimerEventAndCommitResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // Null from the handler is returned to the caller as null.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Get the possible physicians for a physician lookup field.
        /// </summary>
        public ExchangeCollection GetPhysicianLookupCollectionForEventsField([HiXClassId(ClassId = "METINGEN_EVENTSD")]HiXObjectReference draftSessionEvent, string fieldName, ServiceQueryOptions options) {
            // fieldName is the only string parameter in the class. A null fieldName is still
            // recorded with typeof(string), so its type stays known even without a value.
            ActionInfo actionInfo = new ActionInfo(
                "GetPhysicianLookupCollectionForEventsField",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetPhysicianLookupCollectionForEventsField",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetPhysicianLookupCollectionForEventsFieldResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent), new ActionParameterInfo("fieldName", typeof(string), fieldName), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }
                , typeof(ExchangeCollection), default(ExchangeCollection)
            );
            // Result cast to ExchangeCollection; a null collection comes back as null.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Creates and saves an event or edits an existing event of the given system event type from the specified measurement session using the specified values.
        /// </summary>
        public ExchangeObject SaveEventDraftToObject([HiXClassId(ClassId = "METINGEN_EVENTSD")]HiXObjectReference draftSessionEvent, ServiceViewOptions options) {
            // Two entries (draftSessionEvent, options). Whether a new event is created or an
            // existing one edited is decided by the handler, not by this proxy.
            ActionInfo actionInfo = new ActionInfo(
                "SaveEventDraftToObject",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/SaveEventDraftToObject",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/SaveEventDraftToObjectResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // Returns the handler's object as ExchangeObject, or null if the handler returned
            // null.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Post an event draft. The related event is created. As such, the event draft itself is deleted.
        /// </summary>
        public ExchangeObject PostEventDraftValues([HiXClassId(ClassId = "METINGEN_EVENTSD")]HiXObjectReference draftSessionEvent, EventPostData postData, ServiceViewOptions options) {
            // postData sits between draftSessionEvent and options, giving three entries. It is
            // recorded with its static type EventPostData even when null.
            ActionInfo actionInfo = new ActionInfo(
                "PostEventDraftValues",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/PostEventDraftValues",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/PostEventDraftValuesResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent), new ActionParameterInfo("postData", typeof(EventPostData), postData), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }
                , typeof(ExchangeObject), default(ExchangeObject)
            );
            // The proxy performs no deletion; it only forwards the call and casts whatever the
            // handler returns.
            return (ExchangeObject)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Gets all the questionnaires for an event draft that are not a part of a standard.
        /// </summary>
        public ExchangeCollection GetQuestionnairesWithoutStandardForEventDraft([HiXClassId(ClassId = "METINGEN_EVENTSD")]HiXObjectReference draftSessionEvent, ServiceQueryOptions options) {
            // Two entries: draftSessionEvent and options, the latter typed ServiceQueryOptions as
            // in the other collection queries.
            ActionInfo actionInfo = new ActionInfo(
                "GetQuestionnairesWithoutStandardForEventDraft",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetQuestionnairesWithoutStandardForEventDraft",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetQuestionnairesWithoutStandardForEventDraftResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }
                , typeof(ExchangeCollection), default(ExchangeCollection)
            );
            // The collection is returned exactly as the handler produced it, with no filtering
            // here.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Retrieves the list of event definitions which can be added to a measurement session.
        /// </summary>
        public ExchangeCollection GetEventDefinitionsForMeasurementSession([HiXClassId(ClassId = "METINGEN_MEETSESS")]HiXObjectReference measurementSession, [HiXClassId("METINGEN_INVSJABL")]HiXCollectionReference inputTemplates, bool includeExpired, ServiceQueryOptions options) {
            // Four entries in order: measurementSession, inputTemplates, includeExpired, options.
            // includeExpired is recorded under typeof(bool), so false and true both appear
            // explicitly rather than being omitted.
            ActionInfo actionInfo = new ActionInfo(
                "GetEventDefinitionsForMeasurementSession",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventDefinitionsForMeasurementSession",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventDefinitionsForMeasurementSessionResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("measurementSession", typeof(HiXObjectReference), measurementSession), new ActionParameterInfo("inputTemplates", typeof(HiXCollectionReference), inputTemplates), new ActionParameterInfo("includeExpired", typeof(bool), includeExpired), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }
                , typeof(ExchangeCollection), default(ExchangeCollection)
            );
            // A null from the handler gives a null collection to the caller.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Gets a list of possible event types bases on a given session's context.
        /// </summary>
        public ExchangeCollection GetEventTypesForMeasurementSession([HiXClassId(ClassId = "METINGEN_MEETSESS")]HiXObjectReference measurementSession, bool includeExpired, ServiceQueryOptions options) {
            // Same as GetEventDefinitionsForMeasurementSession without inputTemplates, so it has
            // three entries: measurementSession, includeExpired, options.
            ActionInfo actionInfo = new ActionInfo(
                "GetEventTypesForMeasurementSession",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventTypesForMeasurementSession",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/GetEventTypesForMeasurementSessionResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("measurementSession", typeof(HiXObjectReference), measurementSession), new ActionParameterInfo("includeExpired", typeof(bool), includeExpired), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }
                , typeof(ExchangeCollection), default(ExchangeCollection)
            );
            // Single synchronous handler call; any exception the handler throws reaches the caller
            // unchanged.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// Deletes a draft event
        /// </summary>
        public bool DeleteDraftEvent([HiXClassId(ClassId = "METINGEN_EVENTSD")]HiXObjectReference draftSessionEvent) {
            // Carries only draftSessionEvent and records bool with default false as the return
            // description.
            ActionInfo actionInfo = new ActionInfo(
                "DeleteDraftEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/DeleteDraftEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/DeleteDraftEventResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("draftSessionEvent", typeof(HiXObjectReference), draftSessionEvent) }
                , typeof(bool), default(bool)
            );
            // Unboxing to bool; a null or a non-bool result from the handler throws instead of
            // returning false.
            return (bool)_workFunc(actionInfo);
        }
        
        /// <summary>
        /// deletes an event
        /// </summary>
        public bool DeleteEvent([HiXClassId(ClassId = "METINGEN_EVENTS")]HiXObjectReference sessionEvent) {
            // Same shape as DeleteDraftEvent, but the entry is named sessionEvent and the
            // operation name differs.
            ActionInfo actionInfo = new ActionInfo(
                "DeleteEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/DeleteEvent",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IEventsService/DeleteEventResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("sessionEvent", typeof(HiXObjectReference), sessionEvent) }
                , typeof(bool), default(bool)
            );
            // The handler must return a boxed bool for this cast to succeed.
            return (bool)_workFunc(actionInfo);
        }
    }


}

#pragma warning restore 1591
