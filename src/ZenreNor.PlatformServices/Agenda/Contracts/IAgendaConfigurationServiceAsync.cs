using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.AllowExecution;

namespace ZenreNor.PlatformServices.Agenda.Contracts
{
    /// <summary>
    /// Aanspreekpunt voor gegevens die gelden voor de agendamodule als geheel.
    /// </summary>
    [ServiceContract(Name = "IAgendaConfigurationService", Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IAgendaConfigurationServiceAsync
    {
        /// <summary>
        /// Haalt alle agendas op.
        /// </summary>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetAgendas")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_AGENDA")]
        Task<ExchangeCollection> GetAgendasAsync(ServiceQueryOptions options);

        /// <summary>
        /// Haalt het gegeven referralCategory-object op.
        /// </summary>
        /// <param name="referralCategoryId">Id van de referralcatagory</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralCategory")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("WEBAGEN_AGVRWCAT")]
        Task<ExchangeObject> GetReferralCategoryAsync([HiXClassId("WEBAGEN_AGVRWCAT")] HiXObjectReference referralCategoryId, ServiceViewOptions options);

        /// <summary>
        /// Haalt het gegeven referralType-object op.
        /// </summary>
        /// <param name="referralTypeId">Id van het referralType</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("WEBAGEN_AGVRWTYP")]
        Task<ExchangeObject> GetReferralTypeAsync([HiXClassId("WEBAGEN_AGVRWTYP")] HiXObjectReference referralTypeId, ServiceViewOptions options);

        /// <summary>
        /// Haalt het gegeven agendalocatie-object op.
        /// </summary>
        /// <param name="locationId">Id van de locatie</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetAgendaLocation")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("AGENDA_AGENLOC")]
        Task<ExchangeObject> GetAgendaLocationAsync([HiXClassId("AGENDA_AGENLOC")] HiXObjectReference locationId, ServiceViewOptions options);

        /// <summary>
        /// Haalt een gegeven sub-agenda op.
        /// </summary>
        /// <param name="subAgendaId">id van de sub-agenda</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetSubAgenda")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("AGENDA_SUBAGEND")]
        Task<ExchangeObject> GetSubAgendaAsync([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, ServiceViewOptions options);

        /// <summary>
        /// Haalt het gegeven WebAgendaReferralDefinition-object op.
        /// </summary>
        /// <param name="referralDefinitionId">Id van de referralDefinition</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralDefinition")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("WEBAGEN_AGVRWVRG")]
        Task<ExchangeObject> GetReferralDefinitionAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options);

        /// <summary>
        /// Haalt alle Planparameters op van een gegeven Referraldefinition.
        /// </summary>
        /// <param name="referralDefinitionId">Id van de referral definition</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralDefinitionPlanParameters")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_PLANPARAM")]
        Task<ExchangeCollection> GetReferralDefinitionPlanParametersAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle resources van de planparameters op van de gegeven referralDefinition.
        /// </summary>
        /// <param name="referralDefinitionId">Id van de referral definition</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralDefinitionPlanParametersResources")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("WEBAGEN_AGVRWRES")]
        Task<ExchangeCollection> GetReferralDefinitionPlanParametersResourcesAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle referralDefinitions op, optioneel gefilterd op het soort afspraak.
        /// </summary>
        /// <param name="referralTypeId">Soort afspraak (leeg staan voor alle)</param>
        /// <param name="plannableByPatient">Geeft aan of het moet gaan om te plannen bij patient</param>
        /// <param name="plannableByCaregiver">Geeft aan of het om moet gaan om te plannen bij zorgverlener</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralDefinitions")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("WEBAGEN_AGVRWVRG")]
        Task<ExchangeCollection> GetReferralDefinitionsAsync([HiXClassId("WEBAGEN_AGVRWTYP")] [HiXParameter(AllowNull = true)] HiXObjectReference referralTypeId,
            bool? plannableByPatient, bool? plannableByCaregiver, ServiceQueryOptions options);

        /// <summary>
        /// Zoekt referralDefinitions op de opgegeven zoektekst.
        /// </summary>
        /// <param name="searchText">De zoektekst (leeg staan voor alle)</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "SearchReferralDefinitions")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("WEBAGEN_AGVRWVRG")]
        Task<ExchangeCollection> SearchReferralDefinitionsAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle referralDefinitions op die bij een gegeven categorie horen.
        /// </summary>
        /// <param name="categoryId">De categorie waarvoor alle referralDefinitions vanaf moeten komen (leeg staan voor alle)</param>
        /// <param name="plannableByPatient">Geeft aan of het moet gaan om te plannen bij patient</param>
        /// <param name="plannableByCaregiver">Geeft aan of er kan worden geplant voor de zorgverlener</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralDefinitionsByCategory")]
        [return: HiXClassId("WEBAGEN_AGVRWVRG")]
        Task<ExchangeCollection> GetReferralDefinitionsByCategoryAsync([HiXClassId("WEBAGEN_AGVRWCAT")] [HiXParameter(AllowNull = true)] HiXObjectReference categoryId, bool? plannableByPatient, bool? plannableByCaregiver, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle referralDefinitions op, optioneel gefilterd op het soort afspraak, waarbij de planrechten in de formatter kunnen worden gebruikt.
        /// </summary>
        /// <param name="referralTypeId">Soort afspraak (leeg staan voor alle)</param>
        /// <param name="plannableByPatient">Geeft aan of het moet gaan om te plannen bij patient</param>
        /// <param name="plannableByCaregiver">Geeft aan of de afspraak geplanned wordt door de zorgverlener</param>
        /// <param name="usePlannableByPatientInFormatter">Geeft aan of het planrecht voor de patient in de formatter gebruikt wordt</param>
        /// <param name="usePlannableByCaregiverInFormatter">Geeft aan of het planrecht voor de zorgverlener in de formatter gebruikt wordt</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralDefinitionsWithFormatterPlanRights")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("WEBAGEN_AGVRWVRG")]
        Task<ExchangeCollection> GetReferralDefinitionsWithFormatterPlanRightsAsync([HiXClassId("WEBAGEN_AGVRWTYP")] [HiXParameter(AllowNull = true)] HiXObjectReference referralTypeId,
            bool? plannableByPatient, bool? plannableByCaregiver, bool? usePlannableByPatientInFormatter, bool? usePlannableByCaregiverInFormatter, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle referralcategories op.
        /// </summary>
        /// <param name="plannable">Geeft aan of het om categorieen gaat die bij de patiënt op de zorgverlener geplanned kunnen worden</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralCategories")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("WEBAGEN_AGVRWCAT")]
        Task<ExchangeCollection> GetReferralCategoriesAsync(bool? plannable, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle referraltypes op, met een optioneel plannable filter dat aangeeft of het om types gaat die bij de patiënt op de zorgverlener geplanned kunnen worden.
        /// </summary>
        /// <param name="referralCategoryId">De categorie waarvoor alle referral types vandaan moeten komen</param>
        /// <param name="plannable">Geeft aan of het om categorieen gaat die bij de patiënt op de zorgverlener geplanned kunnen worden</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetReferralTypes")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("WEBAGEN_AGVRWTYP")]
        Task<ExchangeCollection> GetReferralTypesAsync([HiXClassId("WEBAGEN_AGVRWCAT")] HiXObjectReference referralCategoryId, bool? plannable, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle agendalocaties op van de gegeven referralDefinition.
        /// </summary>
        /// <param name="referralDefinitionId">Id van de referral definition</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetLocations")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_AGENLOC")]
        Task<ExchangeCollection> GetLocationsAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle sub-agendas op van het gegeven referralDefinition object, optioneel gefilterd op locatie.
        /// </summary>
        /// <param name="referralDefinitionId">Id van het verwijzingstype</param>
        /// <param name="locationId">De locatie waarvan de sub-agendas opgehaald worden (leeg staan voor alle)</param>
        /// <param name="options">Opties voor service</param>
        /// <returns>De sub-agendas die tot het gegeven referralDefinition-object behoren.</returns>
        [OperationContract(Name = "GetSubAgendasForReferralDefinition")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_SUBAGEND")]
        Task<ExchangeCollection> GetSubAgendasForReferralDefinitionAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AGENLOC")] [HiXParameter(AllowNull = true)] HiXObjectReference locationId, ServiceQueryOptions options);

        /// <summary>
        /// Haalt alle sub-agendas op.
        /// </summary>
        /// <param name="options">Opties voor service</param>
        /// <returns>De sub-agendas</returns>
        [OperationContract(Name = "GetSubAgendas")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_SUBAGEND")]
        Task<ExchangeCollection> GetSubAgendasAsync(ServiceQueryOptions options);

        /// <summary>
        /// Zoekt sub-agendas op de opgegeven zoektekst.
        /// </summary>
        /// <param name="searchText">De zoektekst (leeg staan voor alle)</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "SearchSubAgendas")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_SUBAGEND")]
        Task<ExchangeCollection> SearchSubAgendasAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

        /// <summary>
        /// Returns true if the referralDefinition is plannable based on the WebAgendaReferralDefinition and the passed PlanRights.
        /// </summary>
        /// <param name="referralDefinitionId">referralDefinitionId</param>
        /// <param name="planRights">The PlanRights to check for</param>
        [OperationContract(Name = "IsPlannableReferralDefinition")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        Task<bool> IsPlannableReferralDefinitionAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, AgendaServicePlanRights planRights);

        /// <summary>
        /// Retourneert alle AppointmentMutationReasons.
        /// </summary>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetAppointmentMutationReasons")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_MUTATIEREDEN")]
        Task<ExchangeCollection> GetAppointmentMutationReasonsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Retourneert de opgegeven AppointmentMutationReason
        /// </summary>
        /// <param name="appointmentMutationReasonId">AppointmentMutationReasonId</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetAppointmentMutationReason")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_MUTATIEREDEN")]
        Task<ExchangeObject> GetAppointmentMutationReasonAsync([HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentMutationReasonId, ServiceViewOptions options);

        /// <summary>
        /// Retourneert alle AppointmentMutationReasonCategories.
        /// </summary>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetAppointmentMutationReasonCategories")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_MUTREDENCAT")]
        Task<ExchangeCollection> GetAppointmentMutationReasonCategoriesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Retourneert de opgegeven AppointmentMutationReasonCategory
        /// </summary>
        /// <param name="appointmentMutationReasonCategoryId">AppointmentMutationReasonCategoryId</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetAppointmentMutationReasonCategory")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_MUTREDENCAT")]
        Task<ExchangeObject> GetAppointmentMutationReasonCategoryAsync([HiXClassId("AGENDA_MUTREDENCAT")] HiXObjectReference appointmentMutationReasonCategoryId, ServiceViewOptions options);

        /// <summary>
        /// Retourneert alle ConsultsTypes.
        /// </summary>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetConsultTypes")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_CONSULTTYPE")]
        Task<ExchangeCollection> GetConsultTypesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Retourneert de opgegeven ConsultType
        /// </summary>
        /// <param name="consultType">ConsultType</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetConsultType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_CONSULTTYPE")]
        Task<ExchangeObject> GetConsultTypeAsync([HiXClassId("AGENDA_CONSULTTYPE")] HiXObjectReference consultType, ServiceViewOptions options);

        /// <summary>
        /// Retourneert alle contactTypes
        /// </summary>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetContactTypes")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_CONTACTTYPE")]
        Task<ExchangeCollection> GetContactTypesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Retourneert het opgegeven ContactType
        /// </summary>
        /// <param name="contactType">ContactType</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetContactType")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_CONTACTTYPE")]
        Task<ExchangeObject> GetContactTypeAsync([HiXClassId("AGENDA_CONTACTTYPE")] HiXObjectReference contactType, ServiceViewOptions options);

        /// <summary>
        /// Retourneert alle AppointmentMutationReasons gefilterd op het meegegeven type
        /// </summary>
        /// <param name="filterType">Type filter</param>
        /// <param name="options">Opties voor service</param>
        [OperationContract(Name = "GetAppointmentMutationReasonsOfType")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unlimited)]
        [return: HiXClassId("AGENDA_MUTATIEREDEN")]
        Task<ExchangeCollection> GetAppointmentMutationReasonsOfTypeAsync(AppointmentMutationReasonType filterType, ServiceQueryOptions options);

        /// <summary>
        /// Gets the Appointment Code
        /// </summary>
        [OperationContract(Name = "GetAppointmentCode")]
        [ClientRegistryRegisterGetMethod]
        [AsAuthenticatedUser]
        [AsApplicationForAuthenticatedUser]
        [return: HiXClassId("AGENDA_AFSPCODE")]
        Task<ExchangeObject> GetAppointmentCodeAsync([HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, ServiceViewOptions options);

    }
}
