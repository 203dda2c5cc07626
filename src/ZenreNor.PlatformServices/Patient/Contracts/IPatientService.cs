/*
 * Declares the operations a patient service offers its callers. They cover searching for and
 * selecting patients, reading and updating patient data and linked caregivers, opt-in
 * registrations, impediments and alternative addresses, and workflows that take signed XML. Every
 * method is marked as a contract operation, and all but three also carry a patient-required
 * attribute whose level (default, Required, RequiredExceptInsertMode or Optional) varies from
 * method to method. Object references are tagged with class-id strings, so each one is bound to a
 * single class unless validation is disabled for it. The update, create, erase, register and
 * toggle operations return an exchange object paired with a status type.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.Patient.Contracts
{
    /// <summary>
    /// These signatures are the public contract. Changing a parameter list, a return type or a
    /// class-id tag changes what every implementation and caller must match.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPatientService
    {
        /// <summary>
        /// Takes no patient reference and uses the default patient-required level, unlike the
        /// Required level set on SearchPatients and GetPatient, so the patient it concerns is not
        /// chosen through its parameters.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OBJREL")]
        ExchangeCollection GetPatientContacts(ServiceQueryOptions options);

        /// <summary>
        /// Answers with a CanSelectPatientStatus value, not a bool, so callers compare against that
        /// type's values rather than true or false.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        CanSelectPatientStatus CanSelectPatient([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId);

        /// <summary>
        /// Search criteria (PatientSearchOptions) are kept apart from the paging and query options,
        /// and the result carries the matching rows together with a PatientSearchStatus.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeCollectionWithStatus<PatientSearchStatus> SearchPatients(PatientSearchOptions searchOptions, ServiceQueryOptions options);

        /// <summary>
        /// Returns entries tagged with the recent-patient class id, the same tag GetRecentPatient
        /// accepts, so a reference taken from this list can be passed straight back to read one
        /// entry.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATLAST")]
        ExchangeCollection GetRecentPatients(ServiceQueryOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATLAST")]
        ExchangeObject GetRecentPatient([HiXClassId("PATIENT_PATLAST")] HiXObjectReference recentPatientId, ServiceViewOptions options);

        /// <summary>
        /// Paired with UpdatePatient (registered as an update method) and GetPatientViewFieldLookup
        /// (registered as a lookup method), this get method completes the registered get, lookup
        /// and update set for patient records.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [ClientRegistryRegisterGetMethod]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObject GetPatient([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId, ServiceViewOptions options);

        /// <summary>
        /// The insurance result is tagged with the patient class id rather than a class of its own,
        /// and no patient reference is passed in.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObject GetInsurance(ServiceViewOptions options);

        /// <summary>
        /// Returns only a reference, not the patient data, so a caller that needs the record passes
        /// the result on to GetPatient.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        HiXObjectReference FindPatientBySocialSecurityNumber(string socialSecurityNumber, BSNCriteria criteria);

        /// <summary>
        /// The pharmacy reference returned here carries the CSZISLIB_TBI tag, which is also the tag
        /// UpdatePatientPharmacy requires on its input.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("CSZISLIB_TBI")]
        HiXObjectReference GetPatientPharmacy();

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObject GetCurrentPatient(ServiceViewOptions options);

        /// <summary>
        /// Unlike GetPatientImpedimentViewFieldLookup, class-id validation is disabled on the
        /// return, so the result collection is not bound to one class. searchText may be null.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [ClientRegistryRegisterLookupMethod]
        [OperationContract]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetPatientViewFieldLookup([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId, ViewIdentity updateView, PostValues postValues, string field, [HiXParameter(AllowNull = true)]string searchText, LookupType lookupType, ServiceQueryOptions options);

        [HiXPatientRequired]
        [ClientRegistryRegisterUpdateMethod]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatient([HiXClassId("PATIENT_PATIENT")] HiXObjectReference patientId, PostValues postValues, ServiceViewOptions options);

        /// <summary>
        /// The plain variant takes an explicit dataset reference, and the WithHixSetting variant
        /// below drops that parameter. The same split recurs in the municipal-administration reads
        /// further down.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientBasedOnMunicipalAdministration(List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, [HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId, ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientBasedOnMunicipalAdministrationWithHixSetting(List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options);

        /// <summary>
        /// Takes only view options, so the data it applies is not passed in.
        /// GetPatientInsuranceFromVecozoForCurrentPatient is the read-only counterpart with the
        /// same parameter.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientInsuranceBasedOnVecozo(ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientPharmacy([HiXClassId("CSZISLIB_TBI")] HiXObjectReference pharmacyId, ServiceViewOptions options);

        /// <summary>
        /// General practitioner and dentist references share the CSZISLIB_ARTS tag, so the class-id
        /// check alone does not stop one from being passed where the other is meant.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientGeneralPractitioner([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference physicianId, ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientDentist([HiXClassId("CSZISLIB_ARTS")] HiXObjectReference dentistId, ServiceViewOptions options);

        /// <summary>
        /// The address arrives as a plain string, with no class-id tag or post values around it.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateEmailAddress(string emailAddress, ServiceViewOptions options);

        /// <summary>
        /// Identifies the registration to toggle by its own reference, whereas
        /// ChangeOptInChoiceByOptInType below works from an opt-in type reference plus a choice
        /// string.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OPTREG")]
        ExchangeObjectWithStatus<PostObjectStatus> TogglePatientOptIn([HiXClassId("PATIENT_OPTREG")] HiXObjectReference patientOptInId, ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OPTREG")]
        ExchangeObjectWithStatus<PostObjectStatus> ChangeOptInChoiceByOptInType([HiXClassId("PATIENT_OPTINTYP")] HiXObjectReference patientOptInTypeId, string keuzeCode, ServiceViewOptions options);

        /// <summary>
        /// Returns a reference with the same CSZISLIB_ARTS tag that
        /// UpdatePatientGeneralPractitioner accepts.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        HiXObjectReference GetPatientGeneralPractitioner();

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        HiXObjectReference GetPatientDentist();

        /// <summary>
        /// Three opt-in reads differ only in name and in the category filter on the third. All
        /// three return collections tagged as registrations.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OPTREG")]
        ExchangeCollection GetPatientActiveOptIns(ServiceQueryOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OPTREG")]
        ExchangeCollection GetPatientAllActiveOptIns(ServiceQueryOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OPTREG")]
        ExchangeCollection GetPatientAllActiveOptInsByCategory([HiXClassId("PATIENT_OPTINCAT")] HiXObjectReference optinCategoryId, ServiceQueryOptions options);

        /// <summary>
        /// Results are tagged as opt-in types, not registrations. These references fit
        /// ChangeOptInChoiceByOptInType and GetPatientOptInByOptInType.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OPTINTYP")]
        ExchangeCollection GetPatientOptInTypesWithoutActiveRegistration(ServiceQueryOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OPTREG")]
        ExchangeObject GetPatientOptIn([HiXClassId("PATIENT_OPTREG")] HiXObjectReference patientOptInId, ServiceViewOptions options);

        /// <summary>
        /// Looks the registration up through its type reference instead of its own reference.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_OPTREG")]
        ExchangeObject GetPatientOptInByOptInType([HiXClassId("PATIENT_OPTINTYP")] HiXObjectReference patientOptInTypeId, ServiceViewOptions options);
        
        /// <summary>
        /// Has no patient-required attribute, so checking a number against a number type does not
        /// rely on a patient being set.
        /// </summary>
        [OperationContract]
        bool ValidateBSN(string bsn, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference typeId);
        
        /// <summary>
        /// Takes the same definition and nullable, unvalidated linked-object pair as
        /// StartWorkflowWithComezRequestAction, which also receives a signedXml string.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        string GetXmlSigningTemplateForWorkflowDefinitionAction([HiXClassId("ORDERCOM_ORDDEF")]HiXObjectReference workflowDefinitionId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)]HiXObjectReference linkedObjectId);
        
        /// <summary>
        /// Takes the same workflow reference as ExecuteWorkflowWithComezRequestAction, which also
        /// receives a signedXml string.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        string GetXmlSigningTemplateForWorkflowAction([HiXClassId("ORDERCOM_ORDER")]HiXObjectReference workflowId);

        /// <summary>
        /// Starts from a workflow definition and returns a workflow reference tagged
        /// ORDERCOM_ORDER, which is the tag ExecuteWorkflowWithComezRequestAction and
        /// GetXmlSigningTemplateForWorkflowAction accept.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeObjectWithStatus<ComezRequestActionStatus> StartWorkflowWithComezRequestAction([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference workflowDefinitionId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)]HiXObjectReference linkedObjectId, string signedXml, ServiceViewOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("ORDERCOM_ORDER")]
        ExchangeObjectWithStatus<ComezRequestActionStatus> ExecuteWorkflowWithComezRequestAction([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId, string signedXml, ServiceViewOptions options);
        
        /// <summary>
        /// The address comes in as four separate strings rather than as post values.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientAddress(string postCode, string houseNumber, string streetName, string city, ServiceViewOptions options);

        /// <summary>
        /// Adds a begin date, an end date, an addressee string and an alternative-address type to
        /// the fields of UpdatePatientAddress.
        /// </summary>
        [HiXPatientRequired]
        [return: HiXClassId("PATIENT_PATIENT")]
        [OperationContract]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateAlternativeAddressForPatient(string postCode, string houseNumber, string streetName, string city, string toTheAttentionOf, DateTime beginDate, DateTime endDate, [HiXClassId("CSZISLIB_AFWATYPE")] HiXObjectReference alternativeAddressTypeId, ServiceViewOptions options);

        /// <summary>
        /// Takes the number directly and uses RequiredExceptInsertMode, as do the WithHixSetting
        /// read, RegisterNewPatient and AddPatientBySsn. The number parameter is named bsn here and
        /// ssn in the WithHixSetting variant.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredExceptInsertMode)]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObject GetPatientDataFromMunicipalAdministration(string bsn, List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, [HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId, ServiceViewOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredExceptInsertMode)]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObject GetPatientDataFromMunicipalAdministrationWithHixSetting(string ssn, List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options);

        /// <summary>
        /// The current-patient variants take no number. Only the plain one also takes a dataset
        /// reference.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObject GetPatientDataFromMunicipalAdministrationForCurrentPatient(List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, [HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId, ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObject GetPatientDataFromMunicipalAdministrationForCurrentPatientWithHixSetting(List<string> fields, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObject GetPatientInsuranceFromVecozoForCurrentPatient(ServiceViewOptions options);

        /// <summary>
        /// RegisterNewPatient takes a dataset reference, and AddPatientBySsn below has the same
        /// parameters without it.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredExceptInsertMode)]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> RegisterNewPatient(string bsn, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, [HiXClassId("SYSTEM_DATASET")] HiXObjectReference dataSetId, ServiceViewOptions options);
        
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredExceptInsertMode)]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> AddPatientBySsn(string ssn, [HiXClassId("PATIENT_PATLANDID")] HiXObjectReference patientServiceNumberTypeId, ServiceViewOptions options);

        /// <summary>
        /// Tracking entries come back tagged TRACKING_TRACKING, which sets them apart from the
        /// patient classes used elsewhere.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("TRACKING_TRACKING")]
        ExchangeCollection GetPatientTodayTrackings(ServiceQueryOptions options);
        
        /// <summary>
        /// Has no patient-required attribute and takes no arguments.
        /// </summary>
        [OperationContract]
        bool CanCurrentUserSearchPatients();

        /// <summary>
        /// One of only two places using the Optional patient level. The address type may be null.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("CSZISLIB_AFWADRES")]
        ExchangeObject GetAlternativeAddressForPatient([HiXClassId("CSZISLIB_AFWATYPE")][HiXParameter(AllowNull = true)] HiXObjectReference alternativeAddressTypeId, ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_HINDER")]
        ExchangeCollection GetPatientImpediments(ServiceQueryOptions options);

        /// <summary>
        /// The impediment reference may be null here, and the method is registered as the get
        /// method for impediments.
        /// </summary>
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [OperationContract]
        [return: HiXClassId("PATIENT_HINDER")]
        ExchangeObject GetPatientImpediment([HiXClassId("PATIENT_HINDER")][HiXParameter(AllowNull = true)] HiXObjectReference impedimentId, ServiceViewOptions options);

        /// <summary>
        /// Like GetPatientImpediment, but it also takes post values, which may be null.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_HINDER")]
        ExchangeObject GetPatientImpedimentWithPostValues([HiXClassId("PATIENT_HINDER")][HiXParameter(AllowNull = true)] HiXObjectReference impedimentId, [HiXParameter(AllowNull = true)] PostValues postValues, ServiceViewOptions options);

        /// <summary>
        /// Parameter order differs from CreatePatientImpediment: here the reference, order
        /// definition, post values and delay come in that sequence. Create puts post values first
        /// and has no reference. Positional callers must follow each order.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_HINDER")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientImpediment([HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId, [HiXClassId("ORDERCOM_ORDDEF")][HiXParameter(AllowNull = true)] HiXObjectReference orderDefinitionId, PostValues postValues, int delay, ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_HINDER")]
        ExchangeObjectWithStatus<PostObjectStatus> CreatePatientImpediment(PostValues postValues, [HiXClassId("ORDERCOM_ORDDEF")][HiXParameter(AllowNull = true)] HiXObjectReference orderDefinitionId, int delay, ServiceViewOptions options);
        
        /// <summary>
        /// Reports the outcome as a bool, not as an object with a status like the update and create
        /// calls.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        bool DeletePatientImpediment([HiXClassId("PATIENT_HINDER")] HiXObjectReference impedimentId);

        /// <summary>
        /// The return is tagged PATIENT_HINDERPRIO, not the impediment class, and searchText may be
        /// null.
        /// </summary>
        [HiXPatientRequired]
        [ClientRegistryRegisterLookupMethod]
        [OperationContract]
        [return: HiXClassId("PATIENT_HINDERPRIO")]
        ExchangeCollection GetPatientImpedimentViewFieldLookup([HiXClassId("PATIENT_HINDER")] HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, string field, [HiXParameter(AllowNull = true)] string searchText, LookupType lookupType, ServiceQueryOptions options);


        /// <summary>
        /// The three CanErase checks return bools and take no arguments. They match the Erase
        /// methods below, which return the patient with a PostObjectStatus.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        bool CanEraseDentist();

        [HiXPatientRequired]
        [OperationContract]
        bool CanErasePharmacy();

        [HiXPatientRequired]
        [OperationContract]
        bool CanEraseGeneralPractitioner();

        /// <summary>
        /// Takes only view options, because the caregiver link to clear is implied by the method
        /// rather than passed in.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> EraseDentist(ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> ErasePharmacy(ServiceViewOptions options);

        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("PATIENT_PATIENT")]
        ExchangeObjectWithStatus<PostObjectStatus> EraseGeneralPractitioner(ServiceViewOptions options);

        /// <summary>
        /// The verifier kind is a free string rather than a tagged reference, and the result is an
        /// ExchangeObject with no status.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("ZP_PATDATVERIF")]
        ExchangeObject AddPatientDataVerification(string verifierType, ServiceViewOptions options);

        /// <summary>
        /// Returns a single object tagged ZP_PATCISTAT and takes no patient reference.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract]
        [return: HiXClassId("ZP_PATCISTAT")]
        ExchangeObject GetPatientCheckinStatus(ServiceViewOptions options);

        /// <summary>
        /// Has no patient-required attribute and takes no arguments.
        /// </summary>
        [OperationContract]
        bool IsPatientNumberTypeFormatNumeric();
    }
}
