/*
 * Declares the asynchronous operations for events in measurement sessions: counting and listing
 * events, fetching single events and actions, listing event types and definitions, and creating,
 * editing, saving and deleting event drafts. Each operation returns a Task and is marked with
 * HiXPatientRequiredAttribute set to Optional. Parameters and return values carry class id tags,
 * so a reference tagged METINGEN_EVENTSD (a draft) is kept apart from one tagged METINGEN_EVENTS.
 * Single-object calls take ServiceViewOptions, and collection calls take ServiceQueryOptions.
 */
namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;

    /// <summary>
    /// The contract Name is set to IEventsService, and each OperationContractAttribute Name is the
    /// method name without the Async suffix, so the published names carry no Async ending.
    /// </summary>
    [ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract", Name="IEventsService")]
    public interface IEventsServiceAsync
    {

        /// <summary>
        /// dataObject carries DisableHiXClassIdValidationAttribute instead of a class id, so it is
        /// not tied to one class; categories is marked AllowNull=true and is the only optional
        /// filter; from and to bound the period.
        /// </summary>
        [OperationContractAttribute(Name="GetEventCount")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<int> GetEventCountAsync([DisableHiXClassIdValidationAttribute()] HiXObjectReference dataObject, [HiXClassIdAttribute("METINGEN_TYPEVENT")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference categories, System.DateTime from, System.DateTime to);

        /// <summary>
        /// Takes the same filters as GetEventCountAsync plus ServiceQueryOptions, so a count and a
        /// page of results can be requested with matching arguments.
        /// </summary>
        [OperationContractAttribute(Name="GetEvents")]
        [return: HiXClassIdAttribute("METINGEN_EVENTS")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeCollection> GetEventsAsync([DisableHiXClassIdValidationAttribute()] HiXObjectReference dataObject, [HiXClassIdAttribute("METINGEN_TYPEVENT")] [HiXParameterAttribute(AllowNull=true)] HiXCollectionReference categories, System.DateTime from, System.DateTime to, ServiceQueryOptions options);

        /// <summary>
        /// Fetches one event by its METINGEN_EVENTS reference; options shape the returned object
        /// rather than filter a list.
        /// </summary>
        [OperationContractAttribute(Name="GetEvent")]
        [return: HiXClassIdAttribute("METINGEN_EVENTS")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_EVENTS")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> GetEventAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTS")] HiXObjectReference eventId, ServiceViewOptions options);

        /// <summary>
        /// Lists the event types for any data object within the from–to window, with results tagged
        /// METINGEN_TYPEVENT, the same class the categories filter above accepts.
        /// </summary>
        [OperationContractAttribute(Name="GetEventTypesForDataObject")]
        [return: HiXClassIdAttribute("METINGEN_TYPEVENT")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeCollection> GetEventTypesForDataObjectAsync([DisableHiXClassIdValidationAttribute()] HiXObjectReference dataObject, System.DateTime from, System.DateTime to, ServiceQueryOptions options);

        [OperationContractAttribute(Name="GetAction")]
        [return: HiXClassIdAttribute("METINGEN_SESSACTI")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_SESSACTI")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> GetActionAsync([HiXClassIdAttribute(ClassId="METINGEN_SESSACTI")] HiXObjectReference action, ServiceViewOptions options);

        /// <summary>
        /// Answers with a bool for one stored event and takes no options.
        /// </summary>
        [OperationContractAttribute(Name="IsEditingAllowedForEvent")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<bool> IsEditingAllowedForEventAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTS")] HiXObjectReference sessionEvent);

        /// <summary>
        /// Builds a draft (METINGEN_EVENTSD) from an event definition and a measurement session;
        /// the draft is then edited through PostEventDraftValuesAsync and persisted through
        /// SaveEventDraftToObjectAsync.
        /// </summary>
        [OperationContractAttribute(Name="CreateEventDraftByEventDefinition")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> CreateEventDraftByEventDefinitionAsync([HiXClassIdAttribute(ClassId="METINGEN_INVEVENT")] HiXObjectReference eventDefinition, [HiXClassIdAttribute(ClassId="METINGEN_MEETSESS")] HiXObjectReference session, ServiceViewOptions options);

        /// <summary>
        /// Takes the same inputs as CreateEventDraftByEventDefinitionAsync but returns a
        /// METINGEN_EVENTS object instead of a draft.
        /// </summary>
        [OperationContractAttribute(Name="RegisterEventByTemplateAndSession")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_EVENTS")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> RegisterEventByTemplateAndSessionAsync([HiXClassIdAttribute(ClassId="METINGEN_INVEVENT")] HiXObjectReference eventDefinition, [HiXClassIdAttribute(ClassId="METINGEN_MEETSESS")] HiXObjectReference session, ServiceViewOptions options);

        /// <summary>
        /// Starts a draft from an existing stored event rather than from a definition.
        /// </summary>
        [OperationContractAttribute(Name="CreateEventDraftByEvent")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> CreateEventDraftByEventAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTS")] HiXObjectReference sessionEvent, ServiceViewOptions options);

        /// <summary>
        /// Has the same parameter and return types as CreateEventDraftByEventAsync; only the
        /// operation name tells the two apart.
        /// </summary>
        [OperationContractAttribute(Name="CreateEventDraftByEventAndClose")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> CreateEventDraftByEventAndCloseAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTS")] HiXObjectReference sessionEvent, ServiceViewOptions options);

        [OperationContractAttribute(Name="PauseEventAndCommit")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<bool> PauseEventAndCommitAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTS")] HiXObjectReference sessionEvent);

        /// <summary>
        /// Unlike PauseEventAndCommitAsync, which only returns a bool, this returns the event
        /// object shaped by options.
        /// </summary>
        [OperationContractAttribute(Name="RestartTimerEventAndCommit")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_EVENTS")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> RestartTimerEventAndCommitAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTS")] HiXObjectReference sessionEvent, ServiceViewOptions options);

        /// <summary>
        /// fieldName is a plain string with no class id tag; results are tagged CSZISLIB_ARTS, a
        /// different class from the event classes used elsewhere here.
        /// </summary>
        [OperationContractAttribute(Name="GetPhysicianLookupCollectionForEventsField")]
        [return: HiXClassIdAttribute("CSZISLIB_ARTS")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeCollection> GetPhysicianLookupCollectionForEventsFieldAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent, string fieldName, ServiceQueryOptions options);

        /// <summary>
        /// Converts a draft reference into a stored METINGEN_EVENTS object.
        /// </summary>
        [OperationContractAttribute(Name="SaveEventDraftToObject")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_EVENTS")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> SaveEventDraftToObjectAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent, ServiceViewOptions options);

        /// <summary>
        /// Sends EventPostData against a draft and returns the draft object, so the caller receives
        /// the draft after the values are applied.
        /// </summary>
        [OperationContractAttribute(Name="PostEventDraftValues")]
        [return: HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeObject> PostEventDraftValuesAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent, EventPostData postData, ServiceViewOptions options);

        [OperationContractAttribute(Name="GetQuestionnairesWithoutStandardForEventDraft")]
        [return: HiXClassIdAttribute("METINGEN_DDROBJRL")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeCollection> GetQuestionnairesWithoutStandardForEventDraftAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent, ServiceQueryOptions options);

        /// <summary>
        /// inputTemplates has no AllowNull marking, unlike categories in the event queries;
        /// includeExpired decides whether expired definitions are listed.
        /// </summary>
        [OperationContractAttribute(Name="GetEventDefinitionsForMeasurementSession")]
        [return: HiXClassIdAttribute("METINGEN_INVEVENT")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeCollection> GetEventDefinitionsForMeasurementSessionAsync([HiXClassIdAttribute(ClassId="METINGEN_MEETSESS")] HiXObjectReference measurementSession, [HiXClassIdAttribute("METINGEN_INVSJABL")] HiXCollectionReference inputTemplates, bool includeExpired, ServiceQueryOptions options);

        [OperationContractAttribute(Name="GetEventTypesForMeasurementSession")]
        [return: HiXClassIdAttribute("METINGEN_TYPEVENT")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<ExchangeCollection> GetEventTypesForMeasurementSessionAsync([HiXClassIdAttribute(ClassId="METINGEN_MEETSESS")] HiXObjectReference measurementSession, bool includeExpired, ServiceQueryOptions options);

        /// <summary>
        /// Takes only a draft reference; stored events go through DeleteEventAsync instead.
        /// </summary>
        [OperationContractAttribute(Name="DeleteDraftEvent")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<bool> DeleteDraftEventAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent);

        [OperationContractAttribute(Name="DeleteEvent")]
        [HiXPatientRequiredAttribute(PatientRequired=HiXPatientRequiredType.Optional)]
        Task<bool> DeleteEventAsync([HiXClassIdAttribute(ClassId="METINGEN_EVENTS")] HiXObjectReference sessionEvent);
    }
}
