/*
 * Declares the task-returning form of the DCR registration contract. Each method mirrors one in
 * IDcrRegistrationService with the same parameters and HiX attributes, an Async suffix on its name
 * and a Task around its result. The ServiceContract name and each OperationContract Name map these
 * methods back onto the synchronous operation names. A client built on this interface therefore
 * speaks the same wire contract as one built on the synchronous interface. Any operation added or
 * changed there needs the matching edit here, including its attributes.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.DCR.Contracts
{
    /// <summary>
    /// Setting the name to IDcrRegistrationService in the same namespace makes WCF treat this as
    /// the same contract. Without it, the contract name would default to
    /// IDcrRegistrationServiceAsync and no longer match.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IDcrRegistrationService")]
    public interface IDcrRegistrationServiceAsync
    {
        /// <summary>
        /// Each Name drops the Async suffix. A name that differs from the synchronous method would
        /// describe an operation absent from IDcrRegistrationService.
        /// </summary>
        [OperationContract(Name = "GetDcrRegistrationsForPatientByRegistrationType")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeCollection> GetDcrRegistrationsForPatientByRegistrationTypeAsync(
            [HiXClassId("DOSSIER_DIAGRELS")]
            HiXCollectionReference registrationTypes,
            ServiceQueryOptions options);
        
        [OperationContract(Name = "GetDcrRegistrationsForPatientByMasterRegistrationType")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeCollection> GetDcrRegistrationsForPatientByMasterRegistrationTypeAsync(
            [HiXClassId("DOSSIER_DRMASTER")]
            HiXCollectionReference masterRegistrationTypes,
            ServiceQueryOptions options);

        /// <summary>
        /// Keeps ClientRegistryRegisterGetMethod like its synchronous twin. The add, update and
        /// view-lookup methods below likewise keep their ClientRegistryRegister attributes.
        /// </summary>
        [OperationContract(Name = "GetDcrRegistration")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeObject> GetDcrRegistrationAsync(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference dcrRegistrationId,
            ServiceViewOptions options);

        /// <summary>
        /// Awaiting the task yields the ExchangeObjectWithStatus, so the object and its
        /// PostObjectStatus arrive together.
        /// </summary>
        [OperationContract(Name = "AddDcrRegistrationForPatient")]
        [HiXPatientRequired]
        [ClientRegistryRegisterAddMethod]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> AddDcrRegistrationForPatientAsync(
            PostValues postValues,
            ServiceViewOptions options);

        [OperationContract(Name = "UpdateDcrRegistrationForPatient")]
        [HiXPatientRequired]
        [ClientRegistryRegisterUpdateMethod]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateDcrRegistrationForPatientAsync(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference dcrRegistrationId,
            PostValues postValues,
            ServiceViewOptions options);

        /// <summary>
        /// searchText keeps HiXParameter(AllowNull = true) and the result keeps
        /// DisableHiXClassIdValidation, as in the synchronous lookup.
        /// </summary>
        [OperationContract(Name = "GetDcrRegistrationViewFieldLookup")]
        [HiXPatientRequired]
        [ClientRegistryRegisterLookupMethod]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GetDcrRegistrationViewFieldLookupAsync(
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
        /// Draft lookup: takes a DOSSIER_EPDDIAGD id and omits PostValues.
        /// </summary>
        [OperationContract(Name = "GetDcrRegistrationViewFieldLookupForDraft")]
        [HiXPatientRequired]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GetDcrRegistrationViewFieldLookupForDraftAsync(
            [HiXClassId("DOSSIER_EPDDIAGD")]
            HiXObjectReference registrationDraftId,
            ViewIdentity updateView,
            string field,
            [HiXParameter(AllowNull = true)]
            string searchText,
            LookupType lookupType,
            ServiceQueryOptions options);

        /// <summary>
        /// Uses fieldPath in place of a view and field pair.
        /// </summary>
        [OperationContract(Name = "GetDcrRegistrationCodeListFieldLookupForDraft")]
        [HiXPatientRequired]
        [return: DisableHiXClassIdValidation]
        Task<ExchangeCollection> GetDcrRegistrationCodeListFieldLookupForDraftAsync(
            [HiXClassId("DOSSIER_EPDDIAGD")]
            HiXObjectReference registrationDraftId,
            string fieldPath,
            [HiXParameter(AllowNull = true)]
            string searchText,
            LookupType lookupType,
            ServiceQueryOptions options);

        /// <summary>
        /// Like the two queries after it, filters by a start date and an activeOnly flag.
        /// </summary>
        [OperationContract(Name = "GetCommonAttentions")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeCollection> GetCommonAttentionsAsync(DateTime fromDate, bool activeOnly, ServiceQueryOptions options);

        [OperationContract(Name = "GetIsolationIndications")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeCollection> GetIsolationIndicationsAsync(DateTime fromDate, bool activeOnly, ServiceQueryOptions options);

        [OperationContract(Name = "GetRegistrationsForFunctionalTypes")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeCollection> GetRegistrationsForFunctionalTypesAsync(
            [HiXClassId("DCR_FUNCTYPE")]
            HiXCollectionReference functionalTypeIds, DateTime fromDate, bool activeOnly,
            ServiceQueryOptions options);

        /// <summary>
        /// Like its synchronous twin, has no HiXPatientRequired attribute, unlike every other
        /// operation in this interface.
        /// </summary>
        [OperationContract(Name = "GetRegistrationTypesForForFunctionalTypesWithAddRights")]
        [return: HiXClassId("DOSSIER_DIAGRELS")]
        Task<ExchangeCollection> GetRegistrationTypesForForFunctionalTypesWithAddRightsAsync(
            [HiXClassId("DCR_FUNCTYPE")]
            HiXCollectionReference functionalTypeIds,
            ServiceQueryOptions options);

        /// <summary>
        /// linkedObjectReference may be null and is exempt from class-id validation.
        /// </summary>
        [OperationContract(Name = "GetDraftForNewRegistration")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAGD")]
        Task<ExchangeObject> GetDraftForNewRegistrationAsync(
            [HiXClassId("DOSSIER_DIAGRELS")]
            HiXObjectReference registrationType,
            [HiXParameter(AllowNull = true)]
            [DisableHiXClassIdValidation]
            HiXObjectReference linkedObjectReference,
            ServiceViewOptions options);

        [OperationContract(Name = "GetDraftForExistingRegistration")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAGD")]
        Task<ExchangeObject> GetDraftForExistingRegistrationAsync(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference registrationId,
            ServiceViewOptions options);

        /// <summary>
        /// Takes PostValues for a draft id and returns a DOSSIER_EPDDIAGD object with a
        /// PostObjectStatus. Only AddOrUpdateRegistrationForDraftAsync returns a DOSSIER_EPDDIAG
        /// registration from a draft.
        /// </summary>
        [OperationContract(Name = "UpdateDraft")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAGD")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateDraftAsync(
            [HiXClassId("DOSSIER_EPDDIAGD")]
            HiXObjectReference draftRegistrationId,
            PostValues postValues,
            ServiceViewOptions options);

        [OperationContract(Name = "AddOrUpdateRegistrationForDraft")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        Task<ExchangeObject> AddOrUpdateRegistrationForDraftAsync(
            [HiXClassId("DOSSIER_EPDDIAGD")]
            HiXObjectReference draftRegistrationId,
            ServiceViewOptions options);

        /// <summary>
        /// Awaiting gives the bool that the synchronous DeleteDcrRegistration returns directly.
        /// </summary>
        [OperationContract(Name = "DeleteDcrRegistration")]
        [HiXPatientRequired]
        Task<bool> DeleteDcrRegistrationAsync(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference dcrRegistrationId);

        /// <summary>
        /// accessionId is tagged DOSSIER_EPDDIAG, the same class as the registration ids elsewhere
        /// in this contract.
        /// </summary>
        [OperationContract(Name = "AddRequestForSharingInformation")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_REQSTUDIES")]
        Task<ExchangeObject> AddRequestForSharingInformationAsync(
            [HiXClassId("DOSSIER_EPDDIAG")]
            HiXObjectReference accessionId,
            ServiceViewOptions options);
    }
}
