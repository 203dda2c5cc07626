/*
 * Declares the synchronous service contract for reading, adding, changing and deleting DCR
 * registrations of a patient, plus an editing path that goes through drafts. Parameters and
 * results carry HiXClassId tags: registrations are DOSSIER_EPDDIAG, drafts are DOSSIER_EPDDIAGD
 * and registration types are DOSSIER_DIAGRELS. GetDraftForNewRegistration and
 * GetDraftForExistingRegistration return drafts. UpdateDraft, the two draft lookups and
 * AddOrUpdateRegistrationForDraft take draft ids, and the last of these returns a DOSSIER_EPDDIAG
 * registration. The get, add, update and view-lookup operations also carry ClientRegistryRegister
 * attributes.
 */
using ZenreNor.PlatformServices.Shared;
using System;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DCR.Contracts
{
    /// <summary>
    /// IDcrRegistrationServiceAsync uses the same namespace and names itself
    /// IDcrRegistrationService, so both interfaces describe one contract. Changing the namespace
    /// here without changing it there splits them apart.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IDcrRegistrationService
    {
        /// <summary>
        /// Filters the patient's registrations by a collection of DOSSIER_DIAGRELS registration
        /// types. The next operation filters by DOSSIER_DRMASTER master types instead.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeCollection GetDcrRegistrationsForPatientByRegistrationType(
            [HiXClassId("DOSSIER_DIAGRELS")]
            HiXCollectionReference registrationTypes,
            ServiceQueryOptions options);
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeCollection GetDcrRegistrationsForPatientByMasterRegistrationType(
            [HiXClassId("DOSSIER_DRMASTER")]
            HiXCollectionReference masterRegistrationTypes,
            ServiceQueryOptions options);
        /// <summary>
        /// Fetches one registration by its DOSSIER_EPDDIAG id. Single-object operations take
        /// ServiceViewOptions, while the collection queries take ServiceQueryOptions.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeObject GetDcrRegistration(
            [HiXClassId("DOSSIER_EPDDIAG")]       
            HiXObjectReference dcrRegistrationId,
            ServiceViewOptions options);

        /// <summary>
        /// Creates a registration from PostValues alone, with no registration id, and returns the
        /// object together with a PostObjectStatus.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterAddMethod]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeObjectWithStatus<PostObjectStatus> AddDcrRegistrationForPatient(PostValues postValues, ServiceViewOptions options);

        /// <summary>
        /// Has the same shape as the add, plus the id of the registration to change.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterUpdateMethod]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateDcrRegistrationForPatient(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference dcrRegistrationId,
            PostValues postValues,
            ServiceViewOptions options);

        /// <summary>
        /// Looks up values for one field of an update view, given the current PostValues.
        /// searchText may be null, and the result is marked DisableHiXClassIdValidation instead of
        /// being given a class id.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterLookupMethod]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetDcrRegistrationViewFieldLookup(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference objectId,
            ViewIdentity updateView,
            PostValues postValues,
            string field,
            [HiXParameter(AllowNull = true)]
            string searchText,
            LookupType lookupType,
            ServiceQueryOptions options);

        /// <summary>
        /// Draft counterpart of the view lookup: it takes a DOSSIER_EPDDIAGD draft id and no
        /// PostValues.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetDcrRegistrationViewFieldLookupForDraft(
            [HiXClassId("DOSSIER_EPDDIAGD")]
            HiXObjectReference registrationDraftId,
            ViewIdentity updateView,
            string field,
            [HiXParameter(AllowNull = true)]
            string searchText,
            LookupType lookupType,
            ServiceQueryOptions options);

        /// <summary>
        /// Looks up by fieldPath instead of a view and field pair, and searchText may be null here
        /// too.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetDcrRegistrationCodeListFieldLookupForDraft(
            [HiXClassId("DOSSIER_EPDDIAGD")]
            HiXObjectReference registrationDraftId,
            string fieldPath,
            [HiXParameter(AllowNull = true)]
            string searchText,
            LookupType lookupType,
            ServiceQueryOptions options);
        
        /// <summary>
        /// Takes a start date and an activeOnly flag, as do GetIsolationIndications and
        /// GetRegistrationsForFunctionalTypes.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeCollection GetCommonAttentions(DateTime fromDate, bool activeOnly, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeCollection GetIsolationIndications(DateTime fromDate, bool activeOnly, ServiceQueryOptions options);

        /// <summary>
        /// Filters by date like the two queries above, but only for the given DCR_FUNCTYPE ids.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeCollection GetRegistrationsForFunctionalTypes(
            [HiXClassId("DCR_FUNCTYPE")]
            HiXCollectionReference functionalTypeIds, DateTime fromDate, bool activeOnly, ServiceQueryOptions options);

        /// <summary>
        /// This is the only operation in the interface without HiXPatientRequired. It returns
        /// DOSSIER_DIAGRELS registration types rather than registrations.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("DOSSIER_DIAGRELS")]
        ExchangeCollection GetRegistrationTypesForForFunctionalTypesWithAddRights(
            [HiXClassId("DCR_FUNCTYPE")]
            HiXCollectionReference functionalTypeIds,
            ServiceQueryOptions options);

        /// <summary>
        /// linkedObjectReference may be null and has class-id validation turned off, so no class is
        /// declared for it.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAGD")]
        ExchangeObject GetDraftForNewRegistration(
            [HiXClassId("DOSSIER_DIAGRELS")]
            HiXObjectReference registrationType,
            [HiXParameter(AllowNull = true)]
            [DisableHiXClassIdValidation]
            HiXObjectReference linkedObjectReference,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAGD")]
        ExchangeObject GetDraftForExistingRegistration(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference registrationId,
            ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAGD")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateDraft(
            [HiXClassId("DOSSIER_EPDDIAGD")]
            HiXObjectReference draftRegistrationId,
            PostValues postValues,
            ServiceViewOptions options);

        /// <summary>
        /// Takes a DOSSIER_EPDDIAGD draft id and returns a DOSSIER_EPDDIAG registration. Unlike
        /// UpdateDraft, it takes no PostValues of its own.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeObject AddOrUpdateRegistrationForDraft(
            [HiXClassId("DOSSIER_EPDDIAGD")]
            HiXObjectReference draftRegistrationId,
            ServiceViewOptions options);

        /// <summary>
        /// Returns a bool rather than an exchange object and takes no options.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool DeleteDcrRegistration(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference dcrRegistrationId);

        /// <summary>
        /// Takes a DOSSIER_EPDDIAG id under the name accessionId and returns a MULTIMED_REQSTUDIES
        /// object.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_REQSTUDIES")]
        ExchangeObject AddRequestForSharingInformation(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference accessionId,
            ServiceViewOptions options);
    }
}
