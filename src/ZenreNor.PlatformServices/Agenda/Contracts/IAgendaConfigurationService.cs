/*
 * Declares the service contract for reading the agenda module's configuration: agendas,
 * sub-agendas, locations, referral categories, types and definitions with their plan parameters,
 * appointment mutation reasons, consult types, contact types and appointment codes. Single-item
 * lookups take a HiXObjectReference plus ServiceViewOptions and return an ExchangeObject, while
 * list and search operations take ServiceQueryOptions and return an ExchangeCollection. HiXClassId
 * attributes on parameters and return values name the class each reference and result belongs to,
 * so callers pass references of the matching class. Most operations declare the NoChecks security
 * level; the exceptions are marked where they occur.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.PlatformServices.Shared.AllowExecution;

namespace ZenreNor.PlatformServices.Agenda.Contracts
{
	/// <summary>
	/// Contains methods related to obtaining general configuration concerning the agenda module
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IAgendaConfigurationService
	{
		/// <summary>
		/// Takes only query options and no filter argument, so the result is governed by the
		/// options alone.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_AGENDA")]
		ExchangeCollection GetAgendas(ServiceQueryOptions options);

		/// <summary>
		/// Besides its HiXClassId tags, this getter carries ClientRegistryRegisterGetMethod, as do
		/// most of the single-object getters below, registering it as the get operation for its
		/// class.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("WEBAGEN_AGVRWCAT")]
		ExchangeObject GetReferralCategory([HiXClassId("WEBAGEN_AGVRWCAT")] HiXObjectReference referralCategoryId, ServiceViewOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("WEBAGEN_AGVRWTYP")]
		ExchangeObject GetReferralType([HiXClassId("WEBAGEN_AGVRWTYP")] HiXObjectReference referralTypeId, ServiceViewOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("AGENDA_AGENLOC")]
		ExchangeObject GetAgendaLocation([HiXClassId("AGENDA_AGENLOC")] HiXObjectReference locationId, ServiceViewOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("AGENDA_SUBAGEND")]
		ExchangeObject GetSubAgenda([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, ServiceViewOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("WEBAGEN_AGVRWVRG")]
		ExchangeObject GetReferralDefinition([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options);

		/// <summary>
		/// Keyed by a referral definition reference but returns objects of the AGENDA_PLANPARAM
		/// class rather than the definition's own class.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_PLANPARAM")]
		ExchangeCollection GetReferralDefinitionPlanParameters([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceQueryOptions options);

		/// <summary>
		/// Takes the same referral definition reference as the plan parameter query, but its
		/// results carry the WEBAGEN_AGVRWRES class instead.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("WEBAGEN_AGVRWRES")]
		ExchangeCollection GetReferralDefinitionPlanParametersResources([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceQueryOptions options);

		/// <summary>
		/// The referral type reference is marked AllowNull and both plannable flags are nullable,
		/// so a caller may leave any of the three filters without a value.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("WEBAGEN_AGVRWVRG")]
		ExchangeCollection GetReferralDefinitions([HiXClassId("WEBAGEN_AGVRWTYP"), HiXParameter(AllowNull = true)] HiXObjectReference referralTypeId, bool? plannableByPatient, bool? plannableByCaregiver, ServiceQueryOptions options);

		/// <summary>
		/// Search text may be null. Unlike SearchSubAgendas, this operation carries
		/// ClientRegistryRegisterSearchMethod.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("WEBAGEN_AGVRWVRG")]
		[ClientRegistryRegisterSearchMethod]
		ExchangeCollection SearchReferralDefinitions([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

		/// <summary>
		/// Filters by a nullable category reference instead of a referral type. It is the only
		/// referral-definition query here with no RequiredSecurityLevel attribute.
		/// </summary>
		[OperationContract]
		[return: HiXClassId("WEBAGEN_AGVRWVRG")]
		ExchangeCollection GetReferralDefinitionsByCategory([HiXClassId("WEBAGEN_AGVRWCAT"), HiXParameter(AllowNull = true)] HiXObjectReference categoryId, bool? plannableByPatient, bool? plannableByCaregiver, ServiceQueryOptions options);

		/// <summary>
		/// Takes the same filters as GetReferralDefinitions plus two nullable flags for whether the
		/// plannable-by-patient and plannable-by-caregiver settings are used in the formatter.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("WEBAGEN_AGVRWVRG")]
		ExchangeCollection GetReferralDefinitionsWithFormatterPlanRights([HiXClassId("WEBAGEN_AGVRWTYP"), HiXParameter(AllowNull = true)] HiXObjectReference referralTypeId, bool? plannableByPatient, bool? plannableByCaregiver, bool? usePlannableByPatientInFormatter, bool? usePlannableByCaregiverInFormatter, ServiceQueryOptions options);

		/// <summary>
		/// A single nullable flag filters categories by plannability; there is no category argument
		/// at this top level.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("WEBAGEN_AGVRWCAT")]
		ExchangeCollection GetReferralCategories(bool? plannable, ServiceQueryOptions options);

		/// <summary>
		/// The category reference has no AllowNull marking, unlike the optional references
		/// elsewhere in this contract.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("WEBAGEN_AGVRWTYP")]
		ExchangeCollection GetReferralTypes([HiXClassId("WEBAGEN_AGVRWCAT")] HiXObjectReference referralCategoryId, bool? plannable, ServiceQueryOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_AGENLOC")]
		ExchangeCollection GetLocations([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceQueryOptions options);

		/// <summary>
		/// The referral definition is required and the location reference may be null, so
		/// sub-agendas can be requested with or without a location restriction.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_SUBAGEND")]
		ExchangeCollection GetSubAgendasForReferralDefinition([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AGENLOC"), HiXParameter(AllowNull = true)] HiXObjectReference locationId, ServiceQueryOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_SUBAGEND")]
		ExchangeCollection GetSubAgendas(ServiceQueryOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_SUBAGEND")]
		ExchangeCollection SearchSubAgendas([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

		/// <summary>
		/// Returns a plain bool with no HiXClassId on the result, and takes an
		/// AgendaServicePlanRights value to state which plan rights the check concerns.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		bool IsPlannableReferralDefinition([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, AgendaServicePlanRights planRights);

		/// <summary>
		/// Returns every mutation reason the query options allow.
		/// GetAppointmentMutationReasonsOfType returns the same class narrowed by a reason type.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_MUTATIEREDEN")]
		ExchangeCollection GetAppointmentMutationReasons(ServiceQueryOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_MUTATIEREDEN")]
		[ClientRegistryRegisterGetMethod]
		ExchangeObject GetAppointmentMutationReason([HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference appointmentMutationReasonId, ServiceViewOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_MUTREDENCAT")]
		ExchangeCollection GetAppointmentMutationReasonCategories(ServiceQueryOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_MUTREDENCAT")]
		[ClientRegistryRegisterGetMethod]
		ExchangeObject GetAppointmentMutationReasonCategory([HiXClassId("AGENDA_MUTREDENCAT")] HiXObjectReference appointmentMutationReasonCategoryId, ServiceViewOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_CONSULTTYPE")]
		ExchangeCollection GetConsultTypes(ServiceQueryOptions options);

		/// <summary>
		/// Unlike GetContactType and the other single-object getters, this one has no
		/// ClientRegistryRegisterGetMethod attribute.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_CONSULTTYPE")]
		ExchangeObject GetConsultType([HiXClassId("AGENDA_CONSULTTYPE")] HiXObjectReference consultType, ServiceViewOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_CONTACTTYPE")]
		ExchangeCollection GetContactTypes(ServiceQueryOptions options);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("AGENDA_CONTACTTYPE")]
		ExchangeObject GetContactType([HiXClassId("AGENDA_CONTACTTYPE")] HiXObjectReference contactType, ServiceViewOptions options);

		/// <summary>
		/// The AppointmentMutationReasonType argument is a plain, non-nullable value, so a filter
		/// type must always be supplied.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NoChecks)]
		[return: HiXClassId("AGENDA_MUTATIEREDEN")]
		ExchangeCollection GetAppointmentMutationReasonsOfType(AppointmentMutationReasonType filterType, ServiceQueryOptions options);

		/// <summary>
		/// This getter has no RequiredSecurityLevel attribute. Instead it carries
		/// AsApplicationForAuthenticatedUser and AsAuthenticatedUser, which the static import of
		/// AllowExecution lets it name without qualification.
		/// </summary>
		[OperationContract]
		[AsApplicationForAuthenticatedUser]
		[AsAuthenticatedUser]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("AGENDA_AFSPCODE")]
		ExchangeObject GetAppointmentCode([HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, ServiceViewOptions options);
	}
}
