/*
 * Declares the asynchronous patient service contract. Each Task-returning method is an operation
 * published under the name in its OperationContract, and that name drops the Async suffix. The
 * operations search and read patients, update patient data and linked practitioners, manage opt-in
 * registrations, fetch municipal-registry and insurance data, run workflow actions with signed
 * XML, and maintain impediments. Attributes carry the calling rules. HiXPatientRequired sets the
 * patient requirement, either left at its default when bare or given as Optional, None or
 * Required. HiXClassId names the object class of a reference or result, and HiXParameter(AllowNull
 * = true) marks the only parameters that may be null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Patient.Contracts
{
	/// <summary>
	/// The Name and Namespace set the published contract identity independently of the .NET
	/// interface name. Each operation returning a collection takes ServiceQueryOptions and each
	/// returning a single object takes ServiceViewOptions. Operations returning a reference, bool,
	/// string or select status take no options.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IPatientService")]
	public interface IPatientServiceAsync
	{
		/// <summary>
		/// Takes no patient id and carries the bare HiXPatientRequired, like GetInsurance and
		/// GetCurrentPatient. The rows returned are PATIENT_OBJREL objects, not patients.
		/// </summary>
		[OperationContract(Name = "GetPatientContacts")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OBJREL")]
		Task<ExchangeCollection> GetPatientContactsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Answers with a CanSelectPatientStatus rather than a bool, so callers get a reason code
		/// as well as a yes or no. The patient is named by the patientId argument.
		/// </summary>
		[OperationContract(Name = "CanSelectPatient")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		Task<CanSelectPatientStatus> CanSelectPatientAsync([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId);

		/// <summary>
		/// ExchangeCollectionWithStatus pairs the matching rows with a PatientSearchStatus, so
		/// callers must read that status as well as the rows.
		/// </summary>
		[OperationContract(Name = "SearchPatients")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeCollectionWithStatus<PatientSearchStatus>> SearchPatientsAsync(PatientSearchOptions searchOptions, ServiceQueryOptions options);

		/// <summary>
		/// Recent-patient entries are PATIENT_PATLAST objects, a different class from
		/// PATIENT_PATIENT, so their references cannot be passed to GetPatient.
		/// </summary>
		[OperationContract(Name = "GetRecentPatients")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("PATIENT_PATLAST")]
		Task<ExchangeCollection> GetRecentPatientsAsync(ServiceQueryOptions options);

		/// <summary>
		/// The recentPatientId must be a PATIENT_PATLAST reference such as one returned by
		/// GetRecentPatients.
		/// </summary>
		[OperationContract(Name = "GetRecentPatient")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("PATIENT_PATLAST")]
		Task<ExchangeObject> GetRecentPatientAsync([HiXClassId("PATIENT_PATLAST")] HiXObjectReference recentPatientId, ServiceViewOptions options);

		/// <summary>
		/// Carries ClientRegistryRegisterGetMethod. UpdatePatient carries the matching update
		/// attribute and GetPatientViewFieldLookup carries the lookup attribute.
		/// </summary>
		[OperationContract(Name = "GetPatient")]
		[ClientRegistryRegisterGetMethod]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObject> GetPatientAsync([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId, ServiceViewOptions options);

		[OperationContract(Name = "GetInsurance")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObject> GetInsuranceAsync(ServiceViewOptions options);

		/// <summary>
		/// Returns only a PATIENT_PATIENT reference rather than the object, so reading the
		/// patient's data takes a further call such as GetPatient. BSNCriteria is passed through
		/// with the number.
		/// </summary>
		[OperationContract(Name = "FindPatientBySocialSecurityNumber")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<HiXObjectReference> FindPatientBySocialSecurityNumberAsync(string socialSecurityNumber, BSNCriteria criteria);

		/// <summary>
		/// The returned CSZISLIB_TBI reference is the same class that UpdatePatientPharmacy
		/// accepts.
		/// </summary>
		[OperationContract(Name = "GetPatientPharmacy")]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_TBI")]
		Task<HiXObjectReference> GetPatientPharmacyAsync();

		[OperationContract(Name = "GetCurrentPatient")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObject> GetCurrentPatientAsync(ServiceViewOptions options);

		/// <summary>
		/// The result is declared with DisableHiXClassIdValidation instead of a class id, unlike
		/// the impediment lookup, which declares PATIENT_HINDERPRIO. The @ prefix keeps the
		/// parameter name field. Only searchText may be null here.
		/// </summary>
		[OperationContract(Name = "GetPatientViewFieldLookup")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[ClientRegistryRegisterLookupMethod]
		[return: DisableHiXClassIdValidation]
		Task<ExchangeCollection> GetPatientViewFieldLookupAsync(
			[HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId,
			ViewIdentity updateView,
			PostValues postValues,
			string @field,
			[HiXParameter(AllowNull = true)] string searchText,
			LookupType lookupType,
			ServiceQueryOptions options);

		/// <summary>
		/// Returns the patient together with a PostObjectStatus, as all the other Update, Erase,
		/// Toggle and Change operations here do, so a failed post is reported in that status.
		/// </summary>
		[OperationContract(Name = "UpdatePatient")]
		[HiXPatientRequired]
		[ClientRegistryRegisterUpdateMethod]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientAsync([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId, PostValues postValues, ServiceViewOptions options);

		/// <summary>
		/// Takes a dataSetId of class SYSTEM_DATASET. The WithHixSetting variant below has the same
		/// fields and number type but no dataSetId parameter.
		/// </summary>
		[OperationContract(Name = "UpdatePatientBasedOnMunicipalAdministration")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientBasedOnMunicipalAdministrationAsync(
			List<string> fields,
			[HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId,
			[HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId,
			ServiceViewOptions options);

		/// <summary>
		/// Same as the operation above minus the dataSetId argument.
		/// </summary>
		[OperationContract(Name = "UpdatePatientBasedOnMunicipalAdministrationWithHixSetting")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientBasedOnMunicipalAdministrationWithHixSettingAsync(
			List<string> fields,
			[HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId,
			ServiceViewOptions options);

		/// <summary>
		/// Takes only view options: no insurance data or patient id is passed in.
		/// </summary>
		[OperationContract(Name = "UpdatePatientInsuranceBasedOnVecozo")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientInsuranceBasedOnVecozoAsync(ServiceViewOptions options);

		[OperationContract(Name = "UpdatePatientPharmacy")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientPharmacyAsync([HiXClassId("CSZISLIB_TBI")] HiXObjectReference pharmacyId, ServiceViewOptions options);

		/// <summary>
		/// Physicians and dentists share the class CSZISLIB_ARTS, so the class id check alone does
		/// not tell them apart. The choice of operation does.
		/// </summary>
		[OperationContract(Name = "UpdatePatientGeneralPractitioner")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientGeneralPractitionerAsync([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference physicianId, ServiceViewOptions options);

		[OperationContract(Name = "UpdatePatientDentist")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientDentistAsync([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference dentistId, ServiceViewOptions options);

		/// <summary>
		/// The address is passed as a plain string. No format rule is declared in the contract.
		/// </summary>
		[OperationContract(Name = "UpdateEmailAddress")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateEmailAddressAsync(string emailAddress, ServiceViewOptions options);

		/// <summary>
		/// Works on an existing registration id of class PATIENT_OPTREG.
		/// ChangeOptInChoiceByOptInType instead addresses the registration through its opt-in type.
		/// </summary>
		[OperationContract(Name = "TogglePatientOptIn")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OPTREG")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> TogglePatientOptInAsync([HiXClassId("PATIENT_OPTREG")] HiXObjectReference patientOptInId, ServiceViewOptions options);

		/// <summary>
		/// Takes an opt-in type id of class PATIENT_OPTINTYP plus a keuzeCode string, and returns
		/// the PATIENT_OPTREG registration.
		/// </summary>
		[OperationContract(Name = "ChangeOptInChoiceByOptInType")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OPTREG")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> ChangeOptInChoiceByOptInTypeAsync([HiXClassId("PATIENT_OPTINTYP")] HiXObjectReference patientOptInTypeId, string keuzeCode, ServiceViewOptions options);

		[OperationContract(Name = "GetPatientGeneralPractitioner")]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_ARTS")]
		Task<HiXObjectReference> GetPatientGeneralPractitionerAsync();

		[OperationContract(Name = "GetPatientDentist")]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_ARTS")]
		Task<HiXObjectReference> GetPatientDentistAsync();

		/// <summary>
		/// GetPatientActiveOptIns and GetPatientAllActiveOptIns have identical signatures and
		/// result classes and differ only in operation name.
		/// </summary>
		[OperationContract(Name = "GetPatientActiveOptIns")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OPTREG")]
		Task<ExchangeCollection> GetPatientActiveOptInsAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetPatientAllActiveOptIns")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OPTREG")]
		Task<ExchangeCollection> GetPatientAllActiveOptInsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Narrows the active opt-ins to one category given by a PATIENT_OPTINCAT reference.
		/// </summary>
		[OperationContract(Name = "GetPatientAllActiveOptInsByCategory")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OPTREG")]
		Task<ExchangeCollection> GetPatientAllActiveOptInsByCategoryAsync([HiXClassId("PATIENT_OPTINCAT")] HiXObjectReference optinCategoryId, ServiceQueryOptions options);

		/// <summary>
		/// Returns opt-in types (PATIENT_OPTINTYP), not registrations, unlike the neighbouring
		/// opt-in queries.
		/// </summary>
		[OperationContract(Name = "GetPatientOptInTypesWithoutActiveRegistration")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OPTINTYP")]
		Task<ExchangeCollection> GetPatientOptInTypesWithoutActiveRegistrationAsync(ServiceQueryOptions options);

		[OperationContract(Name = "GetPatientOptIn")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OPTREG")]
		Task<ExchangeObject> GetPatientOptInAsync([HiXClassId("PATIENT_OPTREG")] HiXObjectReference patientOptInId, ServiceViewOptions options);

		/// <summary>
		/// Looks the registration up by its type, so typeId here is a PATIENT_OPTINTYP reference
		/// and not PATIENT_OPTREG.
		/// </summary>
		[OperationContract(Name = "GetPatientOptInByOptInType")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_OPTREG")]
		Task<ExchangeObject> GetPatientOptInByOptInTypeAsync([HiXClassId("PATIENT_OPTINTYP")] HiXObjectReference patientOptInTypeId, ServiceViewOptions options);

		/// <summary>
		/// Has no HiXPatientRequired attribute at all. The typeId uses the same PATIENT_PATLANDID
		/// class as the patientServiceNumberTypeId parameters elsewhere.
		/// </summary>
		[OperationContract(Name = "ValidateBSN")]
		Task<bool> ValidateBSNAsync(string bsn, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference typeId);

		/// <summary>
		/// Starts from a workflow definition (ORDERCOM_ORDDEF) and returns the created
		/// ORDERCOM_ORDER with a ComezRequestActionStatus. The linkedObjectId may be null and may
		/// be of any class, because its class validation is disabled.
		/// </summary>
		[OperationContract(Name = "StartWorkflowWithComezRequestAction")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("ORDERCOM_ORDER")]
		Task<ExchangeObjectWithStatus<ComezRequestActionStatus>> StartWorkflowWithComezRequestActionAsync(
			[HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference workflowDefinitionId,
			[DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId,
			string signedXml,
			ServiceViewOptions options);

		/// <summary>
		/// Acts on an existing workflow (ORDERCOM_ORDER) rather than a definition, so it takes no
		/// linked object.
		/// </summary>
		[OperationContract(Name = "ExecuteWorkflowWithComezRequestAction")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
		[return: HiXClassId("ORDERCOM_ORDER")]
		Task<ExchangeObjectWithStatus<ComezRequestActionStatus>> ExecuteWorkflowWithComezRequestActionAsync(
			[HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId,
			string signedXml,
			ServiceViewOptions options);
		
		/// <summary>
		/// Takes the same definition and linked-object parameters as
		/// StartWorkflowWithComezRequestAction. The comma-separated attribute list is equivalent to
		/// the separate brackets used there. Unlike that operation, this one carries the bare
		/// HiXPatientRequired rather than Optional.
		/// </summary>
		[OperationContract(Name = "GetXmlSigningTemplateForWorkflowDefinitionAction")]
		[HiXPatientRequired]
		Task<string> GetXmlSigningTemplateForWorkflowDefinitionActionAsync(
			[HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference workflowDefinitionId,
			[DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId);

		/// <summary>
		/// Counterpart of ExecuteWorkflowWithComezRequestAction: it takes the same ORDERCOM_ORDER
		/// workflow id and returns the template as a string.
		/// </summary>
		[OperationContract(Name = "GetXmlSigningTemplateForWorkflowAction")]
		[HiXPatientRequired]
		Task<string> GetXmlSigningTemplateForWorkflowActionAsync(
			[HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId);

		/// <summary>
		/// Every address part, including houseNumber, is a string, so number suffixes travel
		/// unparsed.
		/// </summary>
		[OperationContract(Name = "UpdatePatientAddress")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientAddressAsync(string postCode, string houseNumber, string streetName, string city, ServiceViewOptions options);

		/// <summary>
		/// beginDate and endDate are non-nullable DateTime values, so both must be supplied. The
		/// contract states no ordering between them. The address type is a CSZISLIB_AFWATYPE
		/// reference.
		/// </summary>
		[OperationContract(Name = "UpdateAlternativeAddressForPatient")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateAlternativeAddressForPatientAsync(
			string postCode,
			string houseNumber,
			string streetName,
			string city,
			string toTheAttentionOf,
			DateTime beginDate,
			DateTime endDate,
			[HiXClassId("CSZISLIB_AFWATYPE")] HiXObjectReference alternativeAddressTypeId,
			ServiceViewOptions options);

		/// <summary>
		/// Declares PatientRequired None and takes the number explicitly. The ForCurrentPatient
		/// variants drop that parameter and use the bare attribute instead.
		/// </summary>
		[OperationContract(Name = "GetPatientDataFromMunicipalAdministration")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObject> GetPatientDataFromMunicipalAdministrationAsync(
			string bsn,
			List<string> fields,
			[HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId,
			[HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId,
			ServiceViewOptions options);

		/// <summary>
		/// Variant without dataSetId. The number parameter is named ssn here rather than bsn.
		/// </summary>
		[OperationContract(Name = "GetPatientDataFromMunicipalAdministrationWithHixSetting")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObject> GetPatientDataFromMunicipalAdministrationWithHixSettingAsync(
			string ssn,
			List<string> fields,
			[HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId,
			ServiceViewOptions options);

		/// <summary>
		/// Same inputs as the None variant minus the number. Here the bare HiXPatientRequired
		/// applies instead.
		/// </summary>
		[OperationContract(Name = "GetPatientDataFromMunicipalAdministrationForCurrentPatient")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObject> GetPatientDataFromMunicipalAdministrationForCurrentPatientAsync(
			List<string> fields,
			[HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId,
			[HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId,
			ServiceViewOptions options);

		/// <summary>
		/// Current-patient variant without dataSetId, mirroring
		/// UpdatePatientBasedOnMunicipalAdministrationWithHixSetting.
		/// </summary>
		[OperationContract(Name = "GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSetting")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObject> GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSettingAsync(
			List<string> fields,
			[HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId,
			ServiceViewOptions options);

		/// <summary>
		/// Returns the patient object with fetched insurance data.
		/// UpdatePatientInsuranceBasedOnVecozo is the operation that posts and returns a status.
		/// </summary>
		[OperationContract(Name = "GetPatientInsuranceFromVecozoForCurrentPatient")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObject> GetPatientInsuranceFromVecozoForCurrentPatientAsync(ServiceViewOptions options);

		/// <summary>
		/// Declares PatientRequired None and returns the new PATIENT_PATIENT with a
		/// PostObjectStatus. AddPatientBySsn takes the same inputs without dataSetId.
		/// </summary>
		[OperationContract(Name = "RegisterNewPatient")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> RegisterNewPatientAsync(
			string bsn,
			[HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId,
			[HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId,
			ServiceViewOptions options);

		[OperationContract(Name = "AddPatientBySsn")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> AddPatientBySsnAsync(
			string ssn,
			[HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId,
			ServiceViewOptions options);

		/// <summary>
		/// Returns TRACKING_TRACKING rows for the patient. No date is passed in.
		/// </summary>
		[OperationContract(Name = "GetPatientTodayTrackings")]
		[HiXPatientRequired]
		[return: HiXClassId("TRACKING_TRACKING")]
		Task<ExchangeCollection> GetPatientTodayTrackingsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Carries no HiXPatientRequired attribute and takes no arguments.
		/// </summary>
		[OperationContract(Name = "CanCurrentUserSearchPatients")]
		Task<bool> CanCurrentUserSearchPatientsAsync();

		/// <summary>
		/// States Required explicitly. A null alternativeAddressTypeId is allowed.
		/// </summary>
		[OperationContract(Name = "GetAlternativeAddressForPatient")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: HiXClassId("CSZISLIB_AFWADRES")]
		Task<ExchangeObject> GetAlternativeAddressForPatientAsync(
			[HiXClassId("CSZISLIB_AFWATYPE")][HiXParameter(AllowNull = true)] HiXObjectReference alternativeAddressTypeId,
			ServiceViewOptions options);

		[OperationContract(Name = "GetPatientImpediments")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_HINDER")]
		Task<ExchangeCollection> GetPatientImpedimentsAsync(ServiceQueryOptions options);

		/// <summary>
		/// A null impedimentId is accepted here. The operation also carries
		/// ClientRegistryRegisterGetMethod, like GetPatient.
		/// </summary>
		[OperationContract(Name = "GetPatientImpediment")]
		[HiXPatientRequired]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("PATIENT_HINDER")]
		Task<ExchangeObject> GetPatientImpedimentAsync(
			[HiXParameter(AllowNull = true)][HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId,
			ServiceViewOptions options);

		/// <summary>
		/// Both the id and the postValues may be null, so a caller can pass only one of them or
		/// neither.
		/// </summary>
		[OperationContract(Name = "GetPatientImpedimentWithPostValues")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_HINDER")]
		Task<ExchangeObject> GetPatientImpedimentWithPostValuesAsync(
			[HiXParameter(AllowNull = true)][HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId,
			[HiXParameter(AllowNull = true)] PostValues postValues,
			ServiceViewOptions options);

		/// <summary>
		/// Parameter order differs from CreatePatientImpediment: here the id and orderDefinitionId
		/// come before postValues, while there postValues comes first. Positional callers must not
		/// swap them. Only orderDefinitionId may be null.
		/// </summary>
		[OperationContract(Name = "UpdatePatientImpediment")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_HINDER")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientImpedimentAsync(
			[HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId,
			[HiXParameter(AllowNull = true)][HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId,
			PostValues postValues,
			int delay,
			ServiceViewOptions options);

		/// <summary>
		/// Takes no impediment id. The created PATIENT_HINDER comes back with a PostObjectStatus.
		/// </summary>
		[OperationContract(Name = "CreatePatientImpediment")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_HINDER")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> CreatePatientImpedimentAsync(
			PostValues postValues,
			[HiXParameter(AllowNull = true)][HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId,
			int delay,
			ServiceViewOptions options);

		/// <summary>
		/// Reports the outcome as a bool rather than a status object.
		/// </summary>
		[OperationContract(Name = "DeletePatientImpediment")]
		[HiXPatientRequired]
		Task<bool> DeletePatientImpedimentAsync([HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId);

		/// <summary>
		/// Results are declared as PATIENT_HINDERPRIO, unlike the patient lookup, whose result
		/// class check is disabled.
		/// </summary>
		[OperationContract(Name = "GetPatientImpedimentViewFieldLookup")]
		[HiXPatientRequired]
		[ClientRegistryRegisterLookupMethod]
		[return: HiXClassId("PATIENT_HINDERPRIO")]
		Task<ExchangeCollection> GetPatientImpedimentViewFieldLookupAsync(
			[HiXClassId("PATIENT_HINDER")] HiXObjectReference objectId,
			ViewIdentity updateView,
			PostValues postValues,
			string @field,
			[HiXParameter(AllowNull = true)] string searchText,
			LookupType lookupType,
			ServiceQueryOptions options);

		/// <summary>
		/// The CanErase operations each return a bool for one of the three links that the Erase
		/// operations below clear.
		/// </summary>
		[OperationContract(Name = "CanEraseDentist")]
		[HiXPatientRequired]
		Task<bool> CanEraseDentistAsync();

		[OperationContract(Name = "CanErasePharmacy")]
		[HiXPatientRequired]
		Task<bool> CanErasePharmacyAsync();

		[OperationContract(Name = "CanEraseGeneralPractitioner")]
		[HiXPatientRequired]
		Task<bool> CanEraseGeneralPractitionerAsync();

		/// <summary>
		/// Each Erase operation takes only view options and returns the updated patient with a
		/// PostObjectStatus.
		/// </summary>
		[OperationContract(Name = "EraseDentist")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> EraseDentistAsync(ServiceViewOptions options);

		[OperationContract(Name = "ErasePharmacy")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> ErasePharmacyAsync(ServiceViewOptions options);

		[OperationContract(Name = "EraseGeneralPractitioner")]
		[HiXPatientRequired]
		[return: HiXClassId("PATIENT_PATIENT")]
		Task<ExchangeObjectWithStatus<PostObjectStatus>> EraseGeneralPractitionerAsync(ServiceViewOptions options);

		/// <summary>
		/// Returns a ZP_PATDATVERIF object without a status wrapper. verifierType is a free string.
		/// </summary>
		[OperationContract(Name = "AddPatientDataVerification")]
		[HiXPatientRequired]
		[return: HiXClassId("ZP_PATDATVERIF")]
		Task<ExchangeObject> AddPatientDataVerificationAsync(string verifierType, ServiceViewOptions options);

		/// <summary>
		/// Returns a ZP_PATCISTAT object for the patient.
		/// </summary>
		[OperationContract(Name = "GetPatientCheckinStatus")]
		[HiXPatientRequired]
		[return: HiXClassId("ZP_PATCISTAT")]
		Task<ExchangeObject> GetPatientCheckinStatusAsync(ServiceViewOptions options);

		/// <summary>
		/// Takes no arguments and carries no HiXPatientRequired attribute.
		/// </summary>
		[OperationContract(Name = "IsPatientNumberTypeFormatNumeric")]
		Task<bool> IsPatientNumberTypeFormatNumericAsync();
	}
}
