using System;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// Every operation on this contract requires a current patient, so calls made without a patient
    /// context are rejected before they reach an implementation. The contract namespace is part of
    /// each operation's identity on the wire, so changing it breaks clients built against the
    /// existing value. Parameters tagged with a class id must reference objects of that class. The
    /// dataObject parameters opt out of that check because they accept any data object type that
    /// supports events. Draft operations use METINGEN_EVENTSD and saved events use METINGEN_EVENTS,
    /// so the two references cannot be swapped.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IEventsService
    {
        /// <summary>Gets the number of <see cref="SessionEvent"/> s registered for the specified <paramref name="dataObject"/> of the current patient.
        /// The results can be filtered by specifying <see cref="EventType"/> s using the <paramref name="categories"/> parameter or a date range
        /// using the <paramref name="from"/> and <paramref name="to"/> parameters.</summary>
        /// <param name="dataObject">The <see cref="DataObject"/> for which the number of <see cref="SessionEvent"/> s need to be retrieved.
        /// If this is <see langword="null"/>, this method will throw an exception.</param>
        /// <param name="categories">A collection of <see cref="EventType"/> references used to filter the results.
        /// If this is <see langword="null"/>, or contains no items, no filtering will be performed.</param>
        /// <param name="from">The date after which the <see cref="SessionEvent"/> s need to be returned.</param>
        /// <param name="to">The date before which the <see cref="SessionEvent"/> s need to be returned.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        int GetEventCount([DisableHiXClassIdValidation] HiXObjectReference dataObject, [HiXClassId("METINGEN_TYPEVENT"), HiXParameter(AllowNull = true)] HiXCollectionReference categories, DateTime from, DateTime to);

        /// <summary>Get the <see cref="SessionEvent"/> s registered for the specified <paramref name="dataObject"/> of the current patient.
        /// The results can be filtered by specifying <see cref="EventType"/> s using the <paramref name="categories"/> parameter
        /// or a date range using the <paramref name="from"/> and <paramref name="to"/> parameters.
        /// Note that all <see cref="SessionAction"/> s will be filtered out.</summary>
        /// <param name="dataObject">The <see cref="DataObject"/> for which the <see cref="SessionEvent"/> s need to be retrieved.
        /// If this is <see langword="null"/>, this method will throw an exception.</param>
        /// <param name="categories">A collection of <see cref="EventType"/> references used to filter the results.
        /// If this is <see langword="null"/>, or contains no items, no filtering will be performed.</param>
        /// <param name="from">The date after which the <see cref="SessionEvent"/> s need to be returned.</param>
        /// <param name="to">The date before which the <see cref="SessionEvent"/> s need to be returned.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that define which properties of the items that are being queried will be retrieved.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("METINGEN_EVENTS")]
        ExchangeCollection GetEvents([DisableHiXClassIdValidation] HiXObjectReference dataObject, [HiXClassId("METINGEN_TYPEVENT"), HiXParameter(AllowNull = true)] HiXCollectionReference categories, DateTime from, DateTime to,
                                     ServiceQueryOptions options);

        /// <summary>Get the <see cref="SessionEvent"/> for the specified <paramref name="eventId"/>.</summary>
        /// <param name="eventId">The <see cref="HiXObjectReference"/> of the <see cref="SessionEvent"/> to retrieve.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> that define which properties of the items that are being queried will be retrieved.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("METINGEN_EVENTS")]
        [return: HiXClassId(ClassId = "METINGEN_EVENTS")]
        ExchangeObject GetEvent([HiXClassId(ClassId = "METINGEN_EVENTS")] HiXObjectReference eventId, ServiceViewOptions options);

        /// <summary>Get the <see cref="EventType"/> value object instances that are configured for the given <paramref name="dataObject"/>. The <paramref name="dataObject"/> parameter represents
        /// an instance of one of the <see cref="DataObject"/> types that are configured to support events.
        /// The <paramref name="from"/> and <paramref name="to"/> parameters are used to narrow the search
        /// performed. If a given <see cref="EventType"/> is not available anymore in the specified period,
        /// it will not be returned. The results can be filtered by using the <paramref name="options"/> parameter,
        /// which can be used to define which properties of the items that are being queried will be retrieved.</summary>
        /// <param name="dataObject">A reference to a <see cref="DataObject"/> for which to retrieve all available corresponding
        /// <see cref="EventType"/> s.</param>
        /// <param name="from">The date in the search interval before which the available event types need to be retrieved.</param>
        /// <param name="to">The date in the search interval after which the available event types need to be retrieved.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that define which properties of the items that are being queried will be retrieved.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("METINGEN_TYPEVENT")]
        ExchangeCollection GetEventTypesForDataObject([DisableHiXClassIdValidation] HiXObjectReference dataObject, DateTime from, DateTime to, ServiceQueryOptions options);

        /// <summary>Get the <see cref="SessionAction"/> for the specified <paramref name="action"/>.</summary>
        /// <param name="action">The <see cref="HiXObjectReference"/> of the <see cref="SessionAction"/> to retrieve.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> that define which properties of the items that are being queried will be retrieved.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("METINGEN_SESSACTI")]
        [return: HiXClassId(ClassId = "METINGEN_SESSACTI")]
        ExchangeObject GetAction([HiXClassId(ClassId = "METINGEN_SESSACTI")] HiXObjectReference action, ServiceViewOptions options);

        /// <summary>Returns whether the user is allowed (has the rights) to update the given <paramref name="sessionEvent"/>.</summary>
        /// <param name="sessionEvent">A reference to an existing <see cref="SessionEvent"/> to check for the editing rights.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        bool IsEditingAllowedForEvent([HiXClassId(ClassId = "METINGEN_EVENTS")] HiXObjectReference sessionEvent);

        /// <summary>Zal een concept aanmaken op basis van een bestaand event.
        ///          Het nieuwe concept zal er dan hetzelfde uitzien als het event waarop het gebaseerd is.
        ///          Als het event-type gekoppeld is aan een standaardformulier zullen de off model velden standaard gevuld worden met waarden.</summary>
        /// <param name="eventDefinition">Het event-type waarvan een concept moet worden gemaakt</param>
        /// <param name="session">De sessie is nodig om de visit te kunnen bepalen</param>
        /// <param name="options">Views voor het antwoord object</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_EVENTSD")]
        ExchangeObject CreateEventDraftByEventDefinition([HiXClassId(ClassId = "METINGEN_INVEVENT")] HiXObjectReference eventDefinition, [HiXClassId(ClassId = "METINGEN_MEETSESS")] HiXObjectReference session,
                                                         ServiceViewOptions options);

        /// <summary>Zal het event registreren met de standaardwaarden.
        ///          Gekoppelde concepten worden geprobeerd op te halen en het model wordt naar buiten gebracht.
        ///          Voorwaarden en afleidingen worden uitgevoerd.</summary>
        /// <param name="eventDefinition">Het event-type waarvan het event moet worden geregistreerd</param>
        /// <param name="session">De sessie is nodig om de visit te kunnen bepalen</param>
        /// <param name="options">Views voor het antwoord object</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_EVENTS")]
        ExchangeObject RegisterEventByTemplateAndSession([HiXClassId(ClassId = "METINGEN_INVEVENT")] HiXObjectReference eventDefinition, [HiXClassId(ClassId = "METINGEN_MEETSESS")] HiXObjectReference session,
                                                         ServiceViewOptions options);

        /// <summary>Zal een concept aanmaken op basis van een bestaand event. Het verschil tot CreateEventDraftByEventDefinition
        ///          is dat het event zelf wordt gesloten door teruggaan zonder te committen/doorgaan.</summary>
        /// <param name="sessionEvent">Het event waarvan een concept moet worden gemaakt</param>
        /// <param name="options">Views voor het antwoord object</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_EVENTSD")]
        ExchangeObject CreateEventDraftByEvent([HiXClassId(ClassId = "METINGEN_EVENTS")] HiXObjectReference sessionEvent, ServiceViewOptions options);

        /// <summary>Zal een concept aanmaken op basis van een bestaand event. Bij het sluiten van het Event wordt het Event opgeslagen.</summary>
        /// <param name="sessionEvent">Het event waarvan een concept moet worden gemaakt</param>
        /// <param name="options">Views voor het antwoord object</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_EVENTSD")]
        ExchangeObject CreateEventDraftByEventAndClose([HiXClassId(ClassId = "METINGEN_EVENTS")] HiXObjectReference sessionEvent, ServiceViewOptions options);

        /// <summary>Zal de eventuele tijdslimiet op een sessie stoppen en opslaan en weer sluiten.</summary>
        /// <param name="sessionEvent">Het event waarvan de tijdslimiet gestopt moet worden</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        bool PauseEventAndCommit([HiXClassId(ClassId = "METINGEN_EVENTS")] HiXObjectReference sessionEvent);

        /// <summary>Zal de timer van het ophalen en opslaan van de sessies herstarten en het event openen.</summary>
        /// <param name="sessionEvent">Het event waarvan de timeline herstart moet worden</param>
        /// <param name="options">Views voor het antwoord object</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_EVENTS")]
        ExchangeObject RestartTimerEventAndCommit([HiXClassId(ClassId = "METINGEN_EVENTS")] HiXObjectReference sessionEvent, ServiceViewOptions options);

        /// <summary>Zal de medewerkers binnen het kader met GROEP.CODE = ARTS en het attribuut CSZISLIB_ARTS_SPECIALISMEN.ARTS.ID = acceptantloginid
        ///          de medewerkers (klassieVoorTekst) opleveren.</summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetPhysicianLookupCollectionForEventsField([HiXClassId(ClassId = "METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent, string fieldName, ServiceQueryOptions options);

        /// <summary>
        /// Takes a draft reference (METINGEN_EVENTSD) but returns an object of the saved event
        /// class (METINGEN_EVENTS). Callers must switch to the returned reference afterwards and
        /// not keep using the draft reference where an event is expected. The options parameter
        /// only shapes the returned event.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_EVENTS")]
        ExchangeObject SaveEventDraftToObject([HiXClassId(ClassId = "METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent, ServiceViewOptions options);

        /// <summary>
        /// Applies the values in postData to the given draft and returns an object of the draft
        /// class (METINGEN_EVENTSD), not the event class. Posting values therefore does not produce
        /// an event reference by itself. Turning a draft into an event goes through
        /// SaveEventDraftToObject. The draft reference is class-checked, so passing a saved event
        /// reference here is rejected.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_EVENTSD")]
        ExchangeObject PostEventDraftValues([HiXClassId(ClassId = "METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent, EventPostData postData, ServiceViewOptions options);

        /// <summary>
        /// Works on a draft (METINGEN_EVENTSD), not on a saved event, and returns a collection of
        /// METINGEN_DDROBJRL items. Callers holding only an event reference must first create a
        /// draft from it, for example with CreateEventDraftByEvent. The options parameter controls
        /// which properties are retrieved and how the results are sorted.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("METINGEN_DDROBJRL")]
        ExchangeCollection GetQuestionnairesWithoutStandardForEventDraft([HiXClassId(ClassId = "METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent, ServiceQueryOptions options);

        /// <summary>Get the <see cref="EventDefinition"/> value object instances that are configured for the given <paramref name="measurementSession"/> and
        /// <paramref name="inputTemplates"/>.
        /// The <paramref name="includeExpired"/> property influences whether expired
        /// <see cref="EventDefinition"/> s are returned (<see langword="true"/>) or warnings in case an expired
        /// <see cref="EventDefinition"/> was found for the given <paramref name="measurementSession"/> (<see langword="false"/>).</summary>
        /// <param name="measurementSession">A reference to a <see cref="GenericSession"/>, or one of its derived object types.</param>
        /// <param name="inputTemplates">A reference to a <see cref="SessionEventInputTemplate"/> collection which will be used when searching for
        /// the corresponding <see cref="EventDefinition"/> collection.</param>
        /// <param name="includeExpired"><see langword="true"/> if <see cref="EventDefinition"/> s that are currently expired
        /// should be returned; otherwise <see langword="false"/>.</param>
        /// <param name="options">An instance of <see cref="ServiceQueryOptions"/> which specifies the data included or excluded in the results and how the results should be sorted.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("METINGEN_INVEVENT")]
        ExchangeCollection GetEventDefinitionsForMeasurementSession([HiXClassId(ClassId = "METINGEN_MEETSESS")] HiXObjectReference measurementSession, [HiXClassId("METINGEN_INVSJABL")] HiXCollectionReference inputTemplates, bool includeExpired,
                                                                    ServiceQueryOptions options);

        /// <summary>Get the <see cref="EventType"/> value object instances that are configured for the given <paramref name="measurementSession"/>.
        /// The <paramref name="includeExpired"/> property influences whether expired
        /// <see cref="EventType"/> s are returned (<see langword="true"/>) or warnings in case an expired
        /// <see cref="EventType"/> was found for the given <paramref name="measurementSession"/> (<see langword="false"/>).</summary>
        /// <param name="measurementSession">A reference to a <see cref="GenericSession"/>, or one of its derived object types.</param>
        /// <param name="includeExpired"><see langword="true"/> if <see cref="EventType"/> s that are currently expired
        /// should be returned; otherwise <see langword="false"/>.</param>
        /// <param name="options">An instance of <see cref="ServiceQueryOptions"/> which specifies the data included or excluded in the results and how the results should be sorted.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("METINGEN_TYPEVENT")]
        ExchangeCollection GetEventTypesForMeasurementSession([HiXClassId(ClassId = "METINGEN_MEETSESS")] HiXObjectReference measurementSession, bool includeExpired,
                                                              ServiceQueryOptions options);

        /// <summary>
        /// Accepts only draft references (METINGEN_EVENTSD). A saved event passed here fails the
        /// class id check and is never deleted through this path. The result is a boolean, so
        /// callers must check it rather than assume the draft is gone. Use DeleteEvent for saved
        /// events.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        bool DeleteDraftEvent([HiXClassId(ClassId = "METINGEN_EVENTSD")] HiXObjectReference draftSessionEvent);

        /// <summary>
        /// Accepts only saved event references (METINGEN_EVENTS). Drafts are removed through
        /// DeleteDraftEvent, and the class ids on the two parameters keep the operations from being
        /// mixed up. Like DeleteDraftEvent it reports its outcome as a boolean, so callers must
        /// check the value before treating the event as removed.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        bool DeleteEvent([HiXClassId(ClassId = "METINGEN_EVENTS")] HiXObjectReference sessionEvent);
    }
}
