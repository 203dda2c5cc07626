/*
 * Declares the remote operations for inserted materials in a measurement session, once as a
 * synchronous contract and once as a Task-based contract that maps to the same operations. The two
 * create operations return a draft of class METINGEN_MEASESIMD. That draft reference is what the
 * lookup, update, convert and delete operations take. A client therefore creates a draft first,
 * may read lookups and post updates against it, and then either converts it to a METINGEN_SESSINGM
 * registration or deletes it.
 */
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// Every operation here has HiXPatientRequired set to Optional. Operations that return
    /// collections take ServiceQueryOptions, and operations that return single objects take
    /// ServiceViewOptions.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IInsertedMaterialsService
    {
        /// <summary>
        /// The session reference has no AllowNull, but each of the three filter collections is
        /// marked AllowNull, so a caller may pass null for any of them. The returned
        /// METINGEN_INGBEMAT items are the class that CreateDraftFromDefinition takes as its
        /// definition reference.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_INGBEMAT")]
        ExchangeCollection GetInsertedMaterialDefinitionsForSession(
            [HiXClassId("METINGEN_MEETSESS")]
            HiXObjectReference session,
            [HiXClassId("METINGEN_INGBEMAT")]
            [HiXParameter(AllowNull = true)]
            HiXCollectionReference sourceMaterials,
            [HiXClassId("METINGEN_INVSJABL")]
            [HiXParameter(AllowNull = true)]
            HiXCollectionReference inputTemplateIds,
            [HiXClassId("METINGEN_TOEDIENSRT")]
            [HiXParameter(AllowNull = true)]
            HiXCollectionReference administrationTypeIds,
            ServiceQueryOptions options);

        /// <summary>
        /// Needs both a definition and the session it belongs to, and neither is marked AllowNull.
        /// The reference of the returned draft object is what the later draft operations expect.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_MEASESIMD")]
        ExchangeObject CreateDraftFromDefinition(
            [HiXClassId("METINGEN_INGBEMAT")]
            HiXObjectReference insertedMaterialDefinitionId,
            [HiXClassId("METINGEN_MEETSESS")]
            HiXObjectReference sessionId,
            ServiceViewOptions options);

        /// <summary>
        /// Starts a draft from an existing METINGEN_SESSINGM registration rather than from a
        /// definition, so no session reference is passed. The result has the same draft class as
        /// CreateDraftFromDefinition.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_MEASESIMD")]
        ExchangeObject CreateDraftFromSessionInsertedMaterial(
            [HiXClassId("METINGEN_SESSINGM")]
            HiXObjectReference sessionInsertedMaterialId,
            ServiceViewOptions options);

        /// <summary>
        /// Candidate parent materials come back as METINGEN_SESSINGM items, the same class that
        /// ValidateAndConvertDraftToRegistration produces.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_SESSINGM")]
        ExchangeCollection GetParentMaterialLookupCollectionForDraftMaterial(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId,
            ServiceQueryOptions options);

        /// <summary>
        /// fieldName is a plain string with no class-id attribute and picks which draft field the
        /// CSZISLIB_ARTS lookup is for. The contract places no limit on its values.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetPhysiciansLookupCollectionForDraftMaterialField(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId,
            string fieldName,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns the draft class again, so a client can keep posting updates to the same draft
        /// reference before converting it.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_MEASESIMD")]
        ExchangeObject UpdateDraftSessionInsertedMaterial(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId,
            SessionInsertedMaterialPostData postData,
            ServiceViewOptions options);

        /// <summary>
        /// The return class changes from the draft class to METINGEN_SESSINGM; this is the step
        /// where a draft becomes a registration.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        [return: HiXClassId("METINGEN_SESSINGM")]
        ExchangeObject ValidateAndConvertDraftToRegistration(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId,
            ServiceViewOptions options);

        /// <summary>
        /// Takes no options and returns nothing, unlike every other operation in this contract.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract]
        void DeleteDraftSessionInsertedMaterial(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId);
    }

    /// <summary>
    /// The contract Name is set to the synchronous interface's name, so both interfaces describe
    /// one service. Each OperationContract Name below drops the Async suffix and each method
    /// repeats its counterpart's attributes, so any change must be made in both interfaces.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IInsertedMaterialsService")]
    public interface IInsertedMaterialsServiceAsync
    {
        /// <summary>
        /// Keep the AllowNull markings in step with the synchronous version, or the two contracts
        /// will disagree on which filters may be null.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "GetInsertedMaterialDefinitionsForSession")]
        [return: HiXClassId("METINGEN_INGBEMAT")]
        System.Threading.Tasks.Task<ExchangeCollection> GetInsertedMaterialDefinitionsForSessionAsync(
            [HiXClassId("METINGEN_MEETSESS")]
            HiXObjectReference session,
            [HiXClassId("METINGEN_INGBEMAT")]
            [HiXParameter(AllowNull = true)]
            HiXCollectionReference sourceMaterials,
            [HiXClassId("METINGEN_INVSJABL")]
            [HiXParameter(AllowNull = true)]
            HiXCollectionReference inputTemplateIds,
            [HiXClassId("METINGEN_TOEDIENSRT")]
            [HiXParameter(AllowNull = true)]
            HiXCollectionReference administrationTypeIds,
            ServiceQueryOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "CreateDraftFromDefinition")]
        [return: HiXClassId("METINGEN_MEASESIMD")]
        System.Threading.Tasks.Task<ExchangeObject> CreateDraftFromDefinitionAsync(
            [HiXClassId("METINGEN_INGBEMAT")]
            HiXObjectReference insertedMaterialDefinitionId,
            [HiXClassId("METINGEN_MEETSESS")]
            HiXObjectReference sessionId,
            ServiceViewOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "CreateDraftFromSessionInsertedMaterial")]
        [return: HiXClassId("METINGEN_MEASESIMD")]
        System.Threading.Tasks.Task<ExchangeObject> CreateDraftFromSessionInsertedMaterialAsync(
            [HiXClassId("METINGEN_SESSINGM")]
            HiXObjectReference sessionInsertedMaterialId,
            ServiceViewOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "GetParentMaterialLookupCollectionForDraftMaterial")]
        [return: HiXClassId("METINGEN_SESSINGM")]
        System.Threading.Tasks.Task<ExchangeCollection> GetParentMaterialLookupCollectionForDraftMaterialAsync(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId,
            ServiceQueryOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "GetPhysiciansLookupCollectionForDraftMaterialField")]
        [return: HiXClassId("CSZISLIB_ARTS")]
        System.Threading.Tasks.Task<ExchangeCollection> GetPhysiciansLookupCollectionForDraftMaterialFieldAsync(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId,
            string fieldName,
            ServiceQueryOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "UpdateDraftSessionInsertedMaterial")]
        [return: HiXClassId("METINGEN_MEASESIMD")]
        System.Threading.Tasks.Task<ExchangeObject> UpdateDraftSessionInsertedMaterialAsync(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId,
            SessionInsertedMaterialPostData postData,
            ServiceViewOptions options);

        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "ValidateAndConvertDraftToRegistration")]
        [return: HiXClassId("METINGEN_SESSINGM")]
        System.Threading.Tasks.Task<ExchangeObject> ValidateAndConvertDraftToRegistrationAsync(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId,
            ServiceViewOptions options);

        /// <summary>
        /// The Task carries no result, matching the void return of the synchronous delete.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [OperationContract(Name = "DeleteDraftSessionInsertedMaterial")]
        System.Threading.Tasks.Task DeleteDraftSessionInsertedMaterialAsync(
            [HiXClassId("METINGEN_MEASESIMD")]
            HiXObjectReference draftSessionInsertedMaterialId);
    }
}
