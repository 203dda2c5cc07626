using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.PlatformServices.Consult.Contracts
{
	/// <summary>
	/// Asynchronous form of the consult registration contract; the Name pins the wire contract name
	/// so Async clients and the synchronous service share one contract, and each OperationContract
	/// Name must match the operation it calls or the call will not bind.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IConsultRegistrationService")]
	public interface IConsultRegistrationServiceAsync
	{
		/// <summary>
		/// Adds and returns the ConsultRegistration filled with the appropriate default values. This method does not yet save the registration.
		/// </summary>
		/// <param name="objectsProviderId">The system objectprovider instance.</param>
		/// <param name="options">The fetch options.</param>
		/// <returns>
		/// Default values of a consult registration wrapped in an ExchangeObject. 
		/// </returns>
		[OperationContract(Name = "AddConsultRegistration")]
		[Obsolete]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGISTRATION")]
		[return: HiXClassId("CONSULT_REG_DFT")]
		Task<ExchangeObject> AddConsultRegistrationAsync([HiXClassId("SYSTEEM_OBJSPROVIDER")]HiXObjectReference objectsProviderId, ServiceViewOptions options);
		/// <summary>
		/// Same as AddConsultRegistration but seeds the unsaved registration from a template;
		/// templateId is marked AllowNull, so a null reference is a valid request. Returns either a
		/// CONSULT_REGISTRATION or a CONSULT_REG_DFT, so callers must not assume the draft class.
		/// </summary>
		[OperationContract(Name = "AddConsultRegistrationWithTemplate")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGISTRATION")]
		[return: HiXClassId("CONSULT_REG_DFT")]
		Task<ExchangeObject> AddConsultRegistrationWithTemplateAsync([HiXClassId("SYSTEEM_OBJSPROVIDER")]HiXObjectReference objectsProviderId, [HiXClassId("CONSULT_TEMPLATE"), HiXParameter(AllowNull=true)]HiXObjectReference templateId, ServiceViewOptions options);
		/// <summary>
		/// Like AddConsultRegistrationWithTemplate, but also ties the new registration to a care
		/// dossier; dossierContextId carries no AllowNull marker, so only templateId may be null
		/// here.
		/// </summary>
		[OperationContract(Name = "AddConsultRegistrationWithContextAndTemplate")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGISTRATION")]
		[return: HiXClassId("CONSULT_REG_DFT")]
		Task<ExchangeObject> AddConsultRegistrationWithContextAndTemplateAsync([HiXClassId("SYSTEEM_OBJSPROVIDER")]HiXObjectReference objectsProviderId, [HiXClassId("DOSSIER_PATSDOSS")]HiXObjectReference dossierContextId, [HiXClassId("CONSULT_TEMPLATE"), HiXParameter(AllowNull=true)]HiXObjectReference templateId, ServiceViewOptions options);
		/// <summary>
		/// Creates the registration under a given access level taken from
		/// GetRegistrationAccessLevels; both templateId and dossierContextId may be null, while
		/// accessLevelId and objectsProviderId are required.
		/// </summary>
		[OperationContract(Name = "AddConsultRegistrationForAccessLevel")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGISTRATION")]
		[return: HiXClassId("CONSULT_REG_DFT")]
		Task<ExchangeObject> AddConsultRegistrationForAccessLevelAsync([HiXClassId("SYSTEEM_OBJSPROVIDER")]HiXObjectReference objectsProviderId, [HiXClassId("CONSULT_ACCESS")]HiXObjectReference accessLevelId, [HiXClassId("CONSULT_TEMPLATE"), HiXParameter(AllowNull=true)]HiXObjectReference templateId, [HiXClassId("DOSSIER_PATSDOSS"), HiXParameter(AllowNull=true)]HiXObjectReference dossierContextId, ServiceViewOptions options);
		/// <summary>
		/// Lists the CONSULT_ACCESS items that AddConsultRegistrationForAccessLevel accepts as
		/// accessLevelId. Unlike the add and update operations it carries no HiXPatientRequired
		/// marker.
		/// </summary>
		[OperationContract(Name = "GetRegistrationAccessLevels")]
		[return: HiXClassId("CONSULT_ACCESS")]
		Task<ExchangeCollection> GetRegistrationAccessLevelsAsync(ServiceQueryOptions options);
		/// <summary>
		/// Takes no registration or patient argument, so the answer depends only on the calling
		/// context; it is not marked HiXPatientRequired.
		/// </summary>
		[OperationContract(Name = "CanAddConsultRegistration")]
		Task<bool> CanAddConsultRegistrationAsync();
		/// <summary>
		/// Returns a single CONSULT_TEMPLATE whose reference can be passed as templateId to the
		/// template-based add operations.
		/// </summary>
		[OperationContract(Name = "GetMyMobileConsultTemplate")]
		[return: HiXClassId("CONSULT_TEMPLATE")]
		Task<ExchangeObject> GetMyMobileConsultTemplateAsync(ServiceViewOptions options);
		/// <summary>
		/// Updates the registration and returns the new state. Status can be SaveAllowed, TemplateFinalized or EditFinalizationReasonRequired. 
		///EditFinalizationReasonRequired is the only possible result if the edited consult is parent of linked child consults that are not in status 'draft'
		/// </summary>
		/// <param name="registrationId">The registration to update.</param>
		/// <param name="postValues">
		/// The postValues can contain (the correct naming is a combination of the HiXFServiceParameterName attribute on ConsultRg and the corresponding name of the parameter as defined in CONSULT_REG_PAR):
		/// DO_TIME;DO_DATE;VERS_NUMMER;VERS_REA_CODE XX84_WEBVIEW;CONSULT_PRIO_ENUM XX85_WEBVIEW;XX86_WEBVIEW;REAS_VRAAG_CODE XX87_WEBVIEW;XX91_WEBVIEW;XX90_WEBVIEW;AANL_SPEC_XSR_CODE XX89_WEBVIEW; IND_CODE XX92_WEBVIEW;XX93_WEBVIEW;XX94_WEBVIEW;XX95_WEBVIEW;XX96_WEBVIEW;
		/// NVDR_TEKST XX97_WEBVIEW;XX98_WEBVIEW;XX99_WEBVIEW;XX100_WEBVIEW;XX101_WEBVIEW;XX102_WEBVIEW;XX103_WEBVIEW;CONSULT_STATUS_DFT_ENUM XX104_WEBVIEW;XX105_WEBVIEW;XX88_WEBVIEW;XX106_WEBVIEW;CONSULT_CATEGORY_OID;CONSULT_TYPE_OID;
		/// YOR_DBC_ORD VBR_AGB_CODE_DRAFT;VBR_AGB_CODE_VALUE;NVDR_CRC_TEKST XX144_WEBVIEW;XX145_WEBVIEW;XX146_WEBVIEW;MEDIA_INFO;VERWIJSD_AAN_AGB_INFO;
		/// XX153_WEBVIEW;XX154_WEBVIEW;XX155_WEBVIEW;XX156_WEBVIEW; XX157_WEBVIEW;XX169_WEBVIEW;XX170_WEBVIEW;XX171_WEBVIEW;XX174_WEBVIEW; XX176_WEBVIEW;XX177_WEBVIEW;XX173_WEBVIEW;XX178_WEBVIEW;
		/// XX179_WEBVIEW;XX180_WEBVIEW;XX183_WEBVIEW;XX184_WEBVIEW;XX196_WEBVIEW;XX185_WEBVIEW;XX186_WEBVIEW;XX187_WEBVIEW;XX188_WEBVIEW;XX189_WEBVIEW;
		/// XX190_WEBVIEW;XX191_WEBVIEW;XX192_WEBVIEW;XX193_WEBVIEW;XX194_WEBVIEW;XX195_WEBVIEW;XX213_WEBVIEW;XX214_WEBVIEW;XX215_WEBVIEW;XX216_WEBVIEW;
		/// XX217_WEBVIEW;XX218_WEBVIEW;XX221_WEBVIEW;XX222_WEBVIEW;XX223_WEBVIEW;XX224_WEBVIEW;XX225_WEBVIEW;XX226_WEBVIEW;XX227_WEBVIEW;XX236_WEBVIEW;
		/// XX237_WEBVIEW;XX238_WEBVIEW;XX239_WEBVIEW;XX240_WEBVIEW;XX242_WEBVIEW;XX243_WEBVIEW;MEDS_CHANGED; XX251_WEBVIEW;XX250_WEBVIEW;SPECIALISME_CODE;XX152_WEBVIEW;
		/// XX244_WEBVIEW;XX245_WEBVIEW; XX246_WEBVIEW;XX130_WEBVIEW;XX131_WEBVIEW;TE_FACTUREREN;SKIP_RANDOM_CTRL;RECIPIENT_PATS;
		/// COMBINED_MEDIA_INFO;XX169_WEBVIEW;YOR_BR_VOC_CODE_DRAFT_VALUE;XX183_WEBVIEW_TO_HIX_ONLY_GP;XX253_WEBVIEW;XX241_WEBVIEW;XX103_WEBVIEW;REAS_VRAAG_CODE_OMS_VUAV;YOR_TT_PLN_PLANNERS_VALUE;XX252_WEBVIEW;XX260_WEBVIEW;XX259_WEBVIEW;XX253_WEBVIEW;XX241_WEBVIEW;XX158_WEBVIEW;XX159_WEBVIEW;XX281_WEBVIEW;PPGEN_OBJECTS;XX103_WEBVIEW;XX308_WEBVIEW;DOSSIER_PATSDOSS;XX337_WEBVIEW;KOV_BR_ENUM_VALUE;DIAGNOSECODE;DIAGNOSECODE_DISPLAY;XX338_WEBVIEW;XX343;XX341;XX347;XX347_HIX_ONLY;TE_FACT_NA_DATUM;PPGEN_OBJECTS;DOSSIER_PATSDOSS;XX244_WEBVIEW;XX103_WEBVIEW;XX362_WEBVIEW;XX331_WEBVIEW;DO_LO_LOC_VALUE;YOR_TT_PLN_PLANNERS_VALUE;XX302;COMBINED_MEDIA_INFO;XX364;XX369_WEBVIEW;
		/// XX369_WEBVIEW_MESSAGE;XX374_WEBVIEW;XX376_WEBVIEW;TE_FACTUREREN;XX376_WEBVIEW;XX167_PRINT;XX359_WEBVIEW;XX349_WEBVIEW;XX168_WEBVIEW;PPGEN_OBJECTS;DOSSIER_PATSDOSS;XX103_WEBVIEW;XX259_WEBVIEW;XX260_WEBVIEW;YOR_PR_ENUM_PLEG_VALUE_DER_VALUE;YOR_PR_ENUM_PLEG_VALUE_DER_VALUE;XX158_WEBVIEW;XX159_WEBVIEW;ARTS_CODE;RELEVANTE_DELEN_VALUE;KOPIE_AAN;XX385_HIX_ONLY_GP;XX335_WEBVIEW;XX336_WEBVIEW;XX337_WEBVIEW;XX153_WEBVIEW;XX307_WEBVIEW;YOR_SZN_OID_VALUE;YOR_BR_MDS_GEB_VALUE;XX360_WEBVIEW;YOR_BR_LIP_GEB_VALUE;XX317_WEBVIEW;XX318_WEBVIEW;MEDS_CHANGED;XX306;MEDS_CHANGED;XX367_WEBVIEW_TO_HIX_ONLY;XX324_WEBVIEW;XX385_WEBVIEW_TO_HIX_ONLY_GP;XX340_WEBVIEW;XX367_WEBVIEW_TO_HIX_ONLY;XX382_WEBVIEW;XX313_WEBVIEW;XX312_WEBVIEW;XX315_WEBVIEW_Start;XX315_WEBVIEW_End;XX331_WEBVIEW;PPGEN_OBJECTS;DOSSIER_PATSDOSS;XX348_HIX_ONLY;XX103_WEBVIEW;XX366_WEBVIEW;XX365_WEBVIEW;XX368_WEBVIEW;XX374_WEBVIEW.2;XX366_WEBVIEW.2;CC_PL_ALL;XX358_WEBVIEW;XX314_WEBVIEW;XX315_WEBVIEW_DRAFT_VALUE;XX332_WEBVIEW;XX332_WEBVIEW_MESSAGE;XX333_WEBVIEW;XX341_WEBVIEW;XX349_WEBVIEW;XX339_WEBVIEW;XX376_WEBVIEW;XX308_WEBVIEW;TE_FACTUREREN;XX363_WEBVIEW_DRAFT_VALUE;XX363_WEBVIEW;XX361_WEBVIEW;XX362_WEBVIEW;XX370_WEBVIEW;XX371_WEBVIEW;XX372_WEBVIEW;OPZET_FORMULEREN;YOR_BR_YRN_GEB_VALUE;XX373_WEBVIEW;XX373_WEBVIEW_MESSAGE;XX426_WEBVIEW_DRAFT_VALUE;XX375_WEBVIEW_MESSAGE;XX426_WEBVIEW;XX434_WEBVIEW;XX435_WEBVIEW;XX433_WEBVIEW
		/// </param>
		[OperationContract(Name = "UpdateRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGISTRATION")]
		[return: HiXClassId("CONSULT_REG_DFT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateRegistrationAsync([HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, PostValues postValues, ServiceViewOptions viewOptions);
		/// <summary>
		/// Returns the lookup data for the indicated Location for a referral based on the Vervolgstatus 
		/// </summary>
		/// <param name="registrationId">The registrationID of a draft.</param>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_LOCATION_OID"</param>
		[OperationContract(Name = "GetLocationsLookupForRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_LOCCODE")]
		Task<ExchangeCollection> GetLocationsLookupForRegistrationAsync([HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the indicated specialisms for a referral based on the Vervolgstatus 
		/// </summary>
		/// <param name="registrationId">The registrationID of a draft.</param>
		/// <param name="options">Specify only IDFieldName as Select field,  name suggestion to use: "CONSULT_SPECIALISM_OID"</param>
		[OperationContract(Name = "GetSpecialismsLookupForRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_SPEC")]
		Task<ExchangeCollection> GetSpecialismsLookupForRegistrationAsync([HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the indicated practitioner for a referral based on the Vervolgstatus 
		/// </summary>
		/// <param name="registrationId">The registrationID of a draft.</param>
		/// <param name="options">Specify only IDFieldName as Select field,  name suggestion to use: "CONSULT_PRACTITIONER_OID". Specify "Omschrijving" as Display field, name suggestion to use: "CONSULT_PRACTITIONER_DESCRIPTION". </param>
		[OperationContract(Name = "GetPractitionersLookupForRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetPractitionersLookupForRegistrationAsync([HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the DBCs for a referral based on the Vervolgstatus 
		/// </summary>
		/// <param name="registrationId">The registrationID of the draft.</param>
		/// <param name="options">Specify only IDFieldName as Select field.</param>
		[OperationContract(Name = "GetDBCsLookupForRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("EPISODE_DBCPER")]
		Task<ExchangeCollection> GetDBCsLookupForRegistrationAsync([HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the indicated indication lookup for a referral based on the Vervolgstatus 
		/// </summary>
		/// <param name="registrationId">The registrationID of a draft.</param>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_INDICATION_OID". Specify "Omschrijving" as Display field</param>
		[OperationContract(Name = "GetIndicationsLookupForRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("DCR_VIRTINDI")]
		Task<ExchangeCollection> GetIndicationsLookupForRegistrationAsync([HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceQueryOptions options);
		/// <summary>
		/// Returns the lookup data for the indicated consulttypes for a referral based on the Vervolgstatus 
		/// </summary>
		/// <param name="registrationId">The registrationID of a draft.</param>
		/// <param name="options">Specify only IDFieldName as Select field, name suggestion to use: "CONSULT_TYPE_OID". Specify "Omschrijving" as Display field</param>
		[OperationContract(Name = "GetConsultTypesLookupForRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_TYPE")]
		Task<ExchangeCollection> GetConsultTypesLookupForRegistrationAsync([HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceQueryOptions options);
		/// <summary>
		/// Finalizes a draft or saved registration and reports success as a bool rather than
		/// returning the new state, so callers that need the updated object must fetch it
		/// afterwards with GetRegistration.
		/// </summary>
		[OperationContract(Name = "FinalizeConsultRegistration")]
		[HiXPatientRequired]
		Task<bool> FinalizeConsultRegistrationAsync([HiXClassId("CONSULT_REG_DFT")][HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceViewOptions options);
		/// <summary>
		/// Replaces the text of one registration part; index is passed with the text, so the same
		/// part id can carry several text positions. Returns the part, which may come back as the
		/// draft class.
		/// </summary>
		[OperationContract(Name = "UpdateTextPart")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGPART")]
		[return: HiXClassId("CONSULT_REGPART_DFT")]
		Task<ExchangeObject> UpdateTextPartAsync([HiXClassId("CONSULT_REGPART")][HiXClassId("CONSULT_REGPART_DFT")]HiXObjectReference registrationPartId, string partText, int index, ServiceViewOptions options);
		/// <summary>
		/// Returns the part as an ExchangeObject rather than void, so the caller receives the
		/// resulting part state after deletion.
		/// </summary>
		[OperationContract(Name = "DeletePart")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGPART")]
		[return: HiXClassId("CONSULT_REGPART_DFT")]
		Task<ExchangeObject> DeletePartAsync([HiXClassId("CONSULT_REGPART")][HiXClassId("CONSULT_REGPART_DFT")]HiXObjectReference registrationPartId, ServiceViewOptions options);
		/// <summary>
		/// Creates a new text part for the given category on a registration or draft; categoryId
		/// must be a CONSULT_CATEGORY, as listed by GetConsultCategories on the configuration
		/// service.
		/// </summary>
		[OperationContract(Name = "AddTextPart")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGPART")]
		[return: HiXClassId("CONSULT_REGPART_DFT")]
		Task<ExchangeObject> AddTextPartAsync([HiXClassId("CONSULT_REGISTRATION")][HiXClassId("CONSULT_REG_DFT")]HiXObjectReference registrationId, [HiXClassId("CONSULT_CATEGORY")]HiXObjectReference categoryId, ServiceViewOptions options);
		/// <summary>
		/// Accepts only the CONSULT_REGISTRATION class, not the draft class, unlike the editing
		/// operations; use it to read saved registrations.
		/// </summary>
		[OperationContract(Name = "GetRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REGISTRATION")]
		Task<ExchangeObject> GetRegistrationAsync([HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceViewOptions options);
		/// <summary>
		/// Creates a new version of the registration, ending with the status of the last variation on the registration. This action will revert any changes that are yet to be saved 
		/// </summary>
		/// <param name="registrationId">The registration to update.</param>
		[OperationContract(Name = "AddDraftConsultRegistrationByExistingRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("CONSULT_REG_DFT")]
		Task<ExchangeObjectWithStatus<RegistrationEditStatus>> AddDraftConsultRegistrationByExistingRegistrationAsync([HiXClassId("CONSULT_REGISTRATION")]HiXObjectReference registrationId, ServiceViewOptions options);
		/// <summary>
		/// Adds a MMI for all attachments of a consultregistration if there are not already one(s). Then the preferences of the clinician are checked, depending on the preference "Automatisch media sturen", the request for sharing will be started. 
		/// </summary>
		/// <param name="accessionId">The registration or registration part to use.</param>
		[OperationContract(Name = "AddRequestForSharingInformation")]
		[HiXPatientRequired]
		[return: HiXClassId("MULTIMED_REQSTUDIES")]
		Task<ExchangeObject> AddRequestForSharingInformationAsync([HiXClassId("CONSULT_REGISTRATION"), HiXClassId("CONSULT_REGPART")] HiXObjectReference accessionId, ServiceViewOptions options);
	}
}
