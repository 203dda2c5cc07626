using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
    /// <summary>
    /// Synchronous contract for patient records, custom record rights, homecare data, treatment
    /// limitations and favorite lists. Its async twin, IPatientRecordServiceAsync, reuses this
    /// contract name and each operation name, so the two must be changed together. The HiXClassId
    /// on a parameter states which record class a reference must point to, and the one on the
    /// return states the class of the result. The right operations all use "DOSSIER_RIGHTS",
    /// records use "DOSSIER_PATSDOSS" and limitations use "VRLIJST_LSTOPSLG". The
    /// ClientRegistryRegister attributes mark the add, get, update and lookup operations of one
    /// object type. The lookup operation turns off class id validation on its return because its
    /// result holds objects of whatever class the looked-up field refers to. For the same reason it
    /// does not require a patient. Its searchText parameter is marked AllowNull even though its
    /// summary says never null. GetMyFavoriteLists carries no HiXPatientRequired attribute, unlike
    /// every other operation here.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPatientRecordService
    {
        /// <summary>
        /// Adds a new patient record right for an existing patient record that contains the given additional right. The given additional right is
        /// <list type="bullet">
        /// <item><description>Hospital specific and is registered in the DISP_PROGRAMMA_RECHT table.</description></item>
        /// <item><description>The recht_type attribute is set to 'PATIENTGEGEVENS_PR'</description></item>
        /// <item><description>The recht_groep attribute is empty.</description></item>
        /// </list>
        /// </summary>
        /// <param name="postValues">The new object's properties.</param>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract]
        [return: HiXClassId("DOSSIER_RIGHTS")]
        [HiXPatientRequired]
        [ClientRegistryRegisterAddMethod]
        ExchangeObjectWithStatus<PostObjectStatus> AddCustomPatientRecordRight(PostValues postValues, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a custom patient record right
        /// Depending on the interface's configuration this service will return:
        /// <list type="bullet">
        /// <item><description><see cref="PatientRecordRetrievalStatus.PatientRequired"/> when no patient id is provided and the <see cref="HiXPatientRequiredAttribute"/> is set to Required.</description></item>
        /// </list>
        /// </summary>
        /// <param name="customPatientRecordRightId">The reference to the custom patient record right</param>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract]
        [return: HiXClassId("DOSSIER_RIGHTS")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        ExchangeObject GetCustomPatientRecordRight([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, ServiceViewOptions options);

        /// <summary>
        /// Updates an existing patient record right that contains the given additional right.
        /// </summary>
        /// <param name="customPatientRecordRightId">The reference to the existing object..</param>
        /// <param name="postValues">The existing object's new properties.</param>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract]
        [return: HiXClassId("DOSSIER_RIGHTS")]
        [HiXPatientRequired]
        [ClientRegistryRegisterUpdateMethod]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateCustomPatientRecordRight([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, PostValues postValues, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a collection of possible foreign key values for a specific form field of the lookup type.
        /// 
        /// Depending on the interface's configuration this service will return:
        /// <list type="bullet">
        /// <item><description><see cref="LookupType.Single"/> this method will fail when at the step of retrieving a default value this systems determines multiple (>1) foreign key objects are apply.</description></item>
        /// <item><description><see cref="LookupType.FirstActive"/> such a method will fail when all foreign key objects (irrespective of dates and activeness) are determined during the step of retrieval default values, this to prevent a potential large collection of foreign key objects!</description></item>
        /// </list> 
        /// </summary>
        /// <param name="objectId">The <see cref="HiXObjectReference"/> to the object for which a collection of possible 'foreign keys' to other objects will be retrieved. In most cases this parameter will be null because a new object is added.</param>
        /// <param name="updateView">The view for which this is a foreign key field.</param>
        /// <param name="postValues">The body of posted data fields which are displayed on the screen.</param>
        /// <param name="field">The name of the lookup field relative to the root ( '.' is omitted as the first character ) e.g. 'contactPersoon'. </param>
        /// <param name="searchText">The text for which query based on, can be an empty string, NEVER NULL.</param>
        /// <param name="lookupType">Defines the type of lookup.</param>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract]
        [return: DisableHiXClassIdValidation]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [ClientRegistryRegisterLookupMethod]
        ExchangeCollection GetCustomPatientRecordRightViewFieldLookup([HiXClassId("DOSSIER_RIGHTS")]HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, string field, [HiXParameter(AllowNull = true)]string searchText, LookupType lookupType, ServiceQueryOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the <see cref="PatientRecord"/>.
        /// </summary>
        /// <param name="patientRecordId">A <see cref="HiXObjectReference"/> containing the record id. Organisation and Id are mandatory.</param>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("DOSSIER_PATSDOSS")]
        ExchangeObject GetPatientRecord([HiXClassId("DOSSIER_PATSDOSS")] HiXObjectReference patientRecordId, ServiceViewOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the <see cref="PatientRecord"/>.
        /// </summary>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_PATSDOSS")]
        ExchangeObject GetGeneralPractitionerForHomecare(ServiceViewOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the <see cref="PatientRecord"/>.
        /// </summary>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeObject GetPatientTreatmentLimitations(ServiceViewOptions options);

        /// <summary>
        /// Returns a collection of <see cref="FavoriteList"/>.
        /// </summary>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract]
        [return: HiXClassId("DOSSIER_LIJST")]
        ExchangeCollection GetMyFavoriteLists(ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of <see cref="FavoriteListItem"/>.
        /// </summary>
        /// <param name="favoriteListId">The <see cref="HiXObjectReference"/> to the current list.</param>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Required)]
        [return: HiXClassId("DOSSIER_LIJSTOBJ")]
        ExchangeCollection GetItemsForFavoriteList([HiXClassId("DOSSIER_LIJST")] HiXObjectReference favoriteListId, ServiceQueryOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the <see cref="PatientRecord"/>.
        /// When no active patient record can be found the status parameter will indicate the reason and the object will be null.
        /// </summary>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_PATSDOSS")]
        ExchangeObjectWithStatus<PatientRecordRetrievalStatus> GetSingleActivePatientRecord(ServiceViewOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the Homecare <see cref="PatientRecord"/>.
        /// </summary>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_PATSDOSS")]
        ExchangeObject GetOpenHomecareDossierForPatient(ServiceViewOptions options);

        /// <summary>
        /// Returns homecare treatment limitations together with a retrieval status, so a caller can
        /// tell why no object came back instead of getting only an empty result. It requires a
        /// patient and returns objects of class "VRLIJST_LSTOPSLG", like
        /// GetPatientTreatmentLimitations.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus> GetHomecareTreatmentLimitationsForPatientWithStatus(ServiceViewOptions options);
        
        /// <summary>
        /// Returns the same homecare treatment limitations without a status. With this form a
        /// caller cannot tell the reason when nothing is found.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeObject GetHomecareTreatmentLimitationsForPatient( ServiceViewOptions options );
    }
}
