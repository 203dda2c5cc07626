/*
 * Declares the Task-returning operations of the multimedia service contract, published under the
 * contract name IMultiMediaService with each operation named without its Async suffix. The
 * operations read photos, documents, configurations, categories and actions, add images and
 * requests, and manage draft documents. Most carry HiXPatientRequired, and their object-reference
 * parameters and results are tagged with HiXClassId values. A single item comes back as
 * ExchangeObject and several as ExchangeCollection, with bool for yes/no checks and a bare Task
 * for the two draft operations that return nothing. The two add-draft operations return
 * MULTIMED_MULTDRFT objects, the class that the get, convert and expire draft operations take.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    /// <summary>
    /// Name publishes this interface as IMultiMediaService rather than under its own type name, so
    /// changing it changes the contract that callers bind to.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMultiMediaService")]
    public interface IMultiMediaServiceAsync
    {
        #region async methods

        #region GetCurrentPatientPhoto

        /// <summary>
        /// Neither photo operation takes a patient reference; both rely on HiXPatientRequired with
        /// its default setting instead of a patient argument.
        /// </summary>
        [OperationContract(Name = "CurrentPatientHasPhoto")]
        [HiXPatientRequired]
        Task<bool> CurrentPatientHasPhotoAsync();

        /// <summary>
        /// settings is the only input, and the result is a MultiMediaImageObject rather than the
        /// ExchangeObject used by the other single-item reads in this contract.
        /// </summary>
        [OperationContract(Name = "GetCurrentPatientPhoto")]
        [HiXPatientRequired]
        Task<MultiMediaImageObject> GetCurrentPatientPhotoAsync(MultiMediaImageSettings settings);

        #endregion

        /// <summary>
        /// This is the only operation here marked ClientRegistryRegisterGetMethod. It is one of two
        /// that spell out PatientRequired = Required instead of using the attribute's default, and
        /// documentId and the result share class id MULTIMED_MULTMDOC.
        /// </summary>
        [OperationContract(Name = "GetMultiMediaDocument")]
        [ClientRegistryRegisterGetMethod]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("MULTIMED_MULTMDOC")]
        Task<ExchangeObject> GetMultiMediaDocumentAsync([HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference documentId, ServiceViewOptions options);

        #region methods

        /// <summary>
        /// Returns a collection yet takes ServiceViewOptions, as GetMultimediaDocumentTypes does;
        /// every other collection read in this contract takes ServiceQueryOptions.
        /// </summary>
        [OperationContract(Name = "GetMultimediaConfigurations")]
        [return: HiXClassId("MULTIMED_MULCONF")]
        Task<ExchangeCollection> GetMultimediaConfigurationsAsync(ServiceViewOptions options);

        /// <summary>
        /// objectId carries DisableHiXClassIdValidation instead of a HiXClassId, so it declares no
        /// class. It is paired with a MULTIMED_MULCONF configuration reference, and this is the
        /// second operation that states PatientRequired = Required explicitly.
        /// </summary>
        [OperationContract(Name = "GetMultimediaDocumentsForObject")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("MULTIMED_MULTMDOC")]
        Task<ExchangeCollection> GetMultimediaDocumentsForObjectAsync([DisableHiXClassIdValidation] HiXObjectReference objectId,
            [HiXClassId("MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId, ServiceQueryOptions options);
        #endregion

        #region async sync methods
        /// <summary>
        /// Returns documents without an object or configuration argument, unlike
        /// GetMultimediaDocumentsForObject.
        /// </summary>
        [OperationContract(Name = "GetMultimediaDocumentsForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_MULTMDOC")]
        Task<ExchangeCollection> GetMultimediaDocumentsForPatientAsync(ServiceQueryOptions options);

        /// <summary>
        /// Single-item counterpart of GetMultimediaConfigurations: the reference and the result are
        /// both MULTIMED_MULCONF, and no patient attribute is set.
        /// </summary>
        [OperationContract(Name = "GetMultimediaConfiguration")]
        [return: HiXClassId("MULTIMED_MULCONF")]
        Task<ExchangeObject> GetMultimediaConfigurationAsync([HiXClassId("MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId, ServiceViewOptions options);

        /// <summary>
        /// Document types come back as MULTIMED_DOCUTYPE items, and like the configuration reads
        /// this operation has no HiXPatientRequired attribute.
        /// </summary>
        [OperationContract(Name = "GetMultimediaDocumentTypes")]
        [return: HiXClassId("MULTIMED_DOCUTYPE")]
        Task<ExchangeCollection> GetMultimediaDocumentTypesAsync(ServiceViewOptions options);
        #endregion

        #region multimedia actions webservice

        /// <summary>
        /// Has the same attributes, parameter and return class as GetMultimediaDocumentsForPatient;
        /// only the published operation name differs.
        /// </summary>
        [OperationContract(Name = "GetPatientMultimediaDocuments")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_MULTMDOC")]
        Task<ExchangeCollection> GetPatientMultimediaDocumentsAsync(ServiceQueryOptions options);

        /// <summary>
        /// GetMyActions and the two GetMyCategories operations carry no HiXPatientRequired.
        /// IMultimediaActionService publishes an operation with the same name and return class,
        /// marked DoesNotMatter there.
        /// </summary>
        [OperationContract(Name = "GetMyActions")]
        [return: HiXClassId("MULTIMED_MOBILEACTNS")]
        Task<ExchangeCollection> GetMyActionsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Returns MULTIMED_MULTCATE items, the class that the image-adding operations accept as
        /// categoryId.
        /// </summary>
        [OperationContract(Name = "GetMyCategories")]
        [return: HiXClassId("MULTIMED_MULTCATE")]
        Task<ExchangeCollection> GetMyCategoriesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Add a patient image in MultiMedia
        /// </summary>
        /// <param name="configId">Specifies the DD configuration</param>
        /// <param name="image">The image value.</param>
        /// <param name="categoryId">The category Id.</param>
        /// <param name="bodyPartId">The body part Id.</param>
        /// <param name="lateralityId">The laterality Id.</param>
        /// <returns>
        /// True if successful.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// When the document/image is unable to be added
        /// </exception>
        /// <exception cref="HiXException">
        /// 13300 -
        /// </exception>
        [OperationContract(Name = "AddPatientImage")]
        [HiXPatientRequired]
        Task<bool> AddPatientImageAsync([HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId, HiXImageValue image,
            [HiXClassId("MULTIMED_MULTCATE")]
            [HiXParameter(AllowNull = true)] HiXObjectReference categoryId,
            [HiXClassId("MULTIMED_BODYPARTS")]
            [HiXParameter(AllowNull = true)] HiXObjectReference bodyPartId,
            [HiXClassId("MULTIMED_LATERALITY")]
            [HiXParameter(AllowNull = true)] HiXObjectReference lateralityId);

        /// <summary>
        /// Returns the same category class as GetMyCategories under a separate operation name. Its
        /// items match the categoryId of the add-image operations and the category of
        /// ConvertDraftDocumentToMultimediaDocument.
        /// </summary>
        [OperationContract(Name = "GetMyCategoriesForAddDocument")]
        [return: HiXClassId("MULTIMED_MULTCATE")]
        Task<ExchangeCollection> GetMyCategoriesForAddDocumentAsync(ServiceQueryOptions options);

        /// <summary>
        /// Add a patient image in MultiMedia
        /// </summary>
        /// <param name="configId">Specifies the DD configuration</param>
        /// <param name="image">The image value.</param>
        /// <param name="categoryId">The category Id.</param>
        /// <param name="bodyPartId">The body part Id.</param>
        /// <param name="lateralityId">The laterality Id.</param>
        /// <param name="documentName">The document name</param>
        /// <returns>
        /// True if successful.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// When the document/image is unable to be added
        /// </exception>
        /// <exception cref="HiXException">
        /// 13300 -
        /// </exception>
        [OperationContract(Name = "AddPatientImageWithDocumentName")]
        [HiXPatientRequired]
        Task<bool> AddPatientImageWithDocumentNameAsync([HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId, HiXImageValue image,
            [HiXClassId("MULTIMED_MULTCATE")]
            [HiXParameter(AllowNull = true)] HiXObjectReference categoryId,
            [HiXClassId("MULTIMED_BODYPARTS")]
            [HiXParameter(AllowNull = true)] HiXObjectReference bodyPartId,
            [HiXClassId("MULTIMED_LATERALITY")]
            [HiXParameter(AllowNull = true)] HiXObjectReference lateralityId,
            string documentName); 

        /// <summary>
        /// Added far request for multi media studies.
        /// </summary>
        /// <param name="accessionId">Accession service id.</param>
        /// <param name="HiXLogicId">Used to determine if a studyrequest has to be added.</param>
        [Obsolete]
        [OperationContract(Name = "AddMultiMediaRequestedStudies")]
        [HiXPatientRequired]
        Task<bool> AddMultiMediaRequestedStudiesAsync([HiXClassId("DD_LOGICS")] HiXObjectReference HiXLogicId, string accessionId);

        #endregion multimedia actions webservice

        #region multimedia document extention

        /// <summary>
        /// Takes one MULTIMED_MULTMDOC document reference and returns a collection of that same
        /// class.
        /// </summary>
        [OperationContract(Name = "GetPatientSeriesForDocument")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_MULTMDOC")]
        Task<ExchangeCollection> GetPatientSeriesForDocumentAsync([HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference documentId, ServiceQueryOptions options);

        #endregion

        #region grouping

        /// <summary>
        /// groupByFields is a plain string array with no HiXParameter attribute. The result class
        /// MULTIMED_GROUPEDCOLL differs from the plain document class that the ungrouped reads
        /// return.
        /// </summary>
        [OperationContract(Name = "GetPatientDocuments")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_GROUPEDCOLL")]
        Task<ExchangeCollection> GetPatientDocumentsAsync(string[] groupByFields, ServiceQueryOptions options);

        /// <summary>
        /// Maps one document reference to a collection of MULTIMED_MMBESTAND items rather than
        /// documents.
        /// </summary>
        [OperationContract(Name = "GetPrintCollectionFromDocument")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_MMBESTAND")]
        Task<ExchangeCollection> GetPrintCollectionFromDocumentAsync([HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference documentId, ServiceQueryOptions options);

        /// <summary>
        /// Grouped form of GetMultimediaDocumentsForObject: it takes the same unclassed objectId
        /// and configuration reference, adds groupByFields, and returns MULTIMED_GROUPEDCOLL.
        /// </summary>
        [OperationContract(Name = "GetDocumentsForObject")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_GROUPEDCOLL")]
        Task<ExchangeCollection> GetDocumentsForObjectAsync(
            [DisableHiXClassIdValidation] HiXObjectReference objectId,
            [HiXClassId("MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId, string[] groupByFields, ServiceQueryOptions options);
        #endregion #grouping

        #region request for studies
        /// <summary>
        /// accessionId here accepts only RONTGEN_RONTVERR, whereas the sharing-information
        /// operations below accept eight classes. This read also takes a configuration reference
        /// that AddStudyRequestForAccession does not.
        /// </summary>
        [OperationContract(Name = "GetStudyRequestForAccession")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_REQSTUDIES")]
        Task<ExchangeObject> GetStudyRequestForAccessionAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accessionId,
            [HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId, ServiceViewOptions options);

        /// <summary>
        /// Creates the MULTIMED_REQSTUDIES object from the accession alone, with no configuration
        /// reference.
        /// </summary>
        [OperationContract(Name = "AddStudyRequestForAccession")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_REQSTUDIES")]
        Task<ExchangeObject> AddStudyRequestForAccessionAsync([HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accessionId, ServiceViewOptions options);

        /// <summary>
        /// Stacking HiXClassId attributes on one parameter lists every class the reference may
        /// have. The Get and Add sharing operations repeat the same eight, so the three lists must
        /// be edited together to keep accepting the same references.
        /// </summary>
        [OperationContract(Name = "CanRequestForSharingInformation")]
        [HiXPatientRequired]
        Task<bool> CanRequestForSharingInformationAsync([HiXClassId("RONTGEN_RONTVERR")] [HiXClassId("LAB_L_AANVRG")] [HiXClassId("LAB_L_AANVRG2")]
            [HiXClassId("LAB_L_AANVRG3")] [HiXClassId("LAB_L_AANVRG4")] [HiXClassId("LAB_L_AANVRG5")] [HiXClassId("WI_DOCUMENT")]
            [HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference accessionId);

        /// <summary>
        /// Returns the same class as GetStudyRequestForAccession but accepts the wider eight-class
        /// accessionId, and like that read it also takes a configuration reference.
        /// </summary>
        [OperationContract(Name = "GetRequestForSharingInformation")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_REQSTUDIES")]
        Task<ExchangeObject> GetRequestForSharingInformationAsync([HiXClassId("RONTGEN_RONTVERR")] [HiXClassId("LAB_L_AANVRG")] [HiXClassId("LAB_L_AANVRG2")]
            [HiXClassId("LAB_L_AANVRG3")] [HiXClassId("LAB_L_AANVRG4")] [HiXClassId("LAB_L_AANVRG5")] [HiXClassId("WI_DOCUMENT")]
            [HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference accessionId,
            [HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId, ServiceViewOptions options);

        /// <summary>
        /// MultiMedia hai.initstudies
        /// </summary>
        /// <param name="accessionId">An accesion or order id</param>
        /// <param name="options">The options.</param>
        [OperationContract(Name = "AddRequestForSharingInformation")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_REQSTUDIES")]
        Task<ExchangeObject> AddRequestForSharingInformationAsync([HiXClassId("RONTGEN_RONTVERR")] [HiXClassId("LAB_L_AANVRG")] [HiXClassId("LAB_L_AANVRG2")]
            [HiXClassId("LAB_L_AANVRG3")] [HiXClassId("LAB_L_AANVRG4")] [HiXClassId("LAB_L_AANVRG5")] [HiXClassId("WI_DOCUMENT")]
            [HiXClassId("MULTIMED_MULTMDOC")] HiXObjectReference accessionId, ServiceViewOptions options);
        #endregion #requestforstudies

        #region draftdocuments

        /// <summary>
        /// Takes raw bytes under a MULTIMED_MULCONF configuration and returns a MULTIMED_MULTDRFT
        /// object, whose reference the get, convert and expire draft operations take.
        /// </summary>
        [OperationContract(Name = "AddDraftDocument")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_MULTDRFT")]
        Task<ExchangeObject> AddDraftDocumentAsync([HiXClassId("MULTIMED_MULCONF")] HiXObjectReference configId, byte[] data, ServiceViewOptions options);

        /// <summary>
        /// Converts a whole collection of drafts in one call. category lacks the AllowNull marking
        /// that bodyPart and laterality carry, and completion is the only result.
        /// </summary>
        [OperationContract(Name = "ConvertDraftDocumentToMultimediaDocument")]
        [HiXPatientRequired]
        Task ConvertDraftDocumentToMultimediaDocumentAsync([HiXClassId("MULTIMED_MULTDRFT")] HiXCollectionReference documents,
            [HiXClassId("MULTIMED_MULTCATE")] HiXObjectReference category,
            [HiXClassId("MULTIMED_BODYPARTS")]
            [HiXParameter(AllowNull = true)] HiXObjectReference bodyPart,
            [HiXClassId("MULTIMED_LATERALITY")]
            [HiXParameter(AllowNull = true)] HiXObjectReference laterality,
            string documentName);

        [OperationContract(Name = "GetDraftDocument")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_MULTDRFT")]
        Task<ExchangeObject> GetDraftDocumentAsync([HiXClassId("MULTIMED_MULTDRFT")] HiXObjectReference draftid, ServiceViewOptions options);

        /// <summary>
        /// Takes the same kind of draft collection as the convert operation and, like it, returns a
        /// bare Task.
        /// </summary>
        [OperationContract(Name = "SetDraftDocumentsStatusToExpired")]
        [HiXPatientRequired]
        Task SetDraftDocumentsStatusToExpiredAsync([HiXClassId("MULTIMED_MULTDRFT")] HiXCollectionReference documents);

        #endregion #draftdocuments

        #region direct order documents
        /// <summary>
        /// accession may be an ORDERCOM_ORDER or a RONTGEN_RONTVERR reference, the same two classes
        /// that the two order-or-function reads below accept.
        /// </summary>
        [OperationContract(Name = "AddDraftDocumentForOrderOrFunction")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_MULTDRFT")]
        Task<ExchangeObject> AddDraftDocumentForOrderOrFunctionAsync([HiXClassId("MULTIMED_MULCONF")] HiXObjectReference config,
            [HiXClassId("ORDERCOM_ORDER")] [HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accession, byte[] data, ServiceViewOptions options);

        /// <summary>
        /// Returns MULTIMED_GROUPEDCOLL results but, unlike GetPatientDocuments, takes no
        /// groupByFields argument.
        /// </summary>
        [OperationContract(Name = "GetMultimediaDocumentsForOrdersOrFunction")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_GROUPEDCOLL")]
        Task<ExchangeCollection> GetMultimediaDocumentsForOrdersOrFunctionAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accession, ServiceQueryOptions options);

        /// <summary>
        /// Returns a single MULTIMED_RESULT object for the accession, the only operation in this
        /// contract with that result class.
        /// </summary>
        [OperationContract(Name = "GetMultimediaResultForOrderOrFunction")]
        [HiXPatientRequired]
        [return: HiXClassId("MULTIMED_RESULT")]
        Task<ExchangeObject> GetMultimediaResultForOrderOrFunctionAsync([HiXClassId("ORDERCOM_ORDER")] [HiXClassId("RONTGEN_RONTVERR")] HiXObjectReference accession, ServiceViewOptions options);
        #endregion
        #endregion #async methods
    }
}
