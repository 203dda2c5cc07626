using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
	/// <summary>
	/// Task-based twin of IPatientRecordService. Name is set to "IPatientRecordService" and each
	/// OperationContract Name drops the Async suffix, so both interfaces describe one service and a
	/// client may use either. Any added or changed operation must be mirrored in the other
	/// interface with the same attributes. That includes the class ids, HiXPatientRequired and the
	/// ClientRegistryRegister markers, or the shared contract no longer matches. The lookup
	/// operation turns off return class id validation and needs no patient, because its result
	/// depends on the field being looked up. Its searchText is allowed to be null at the parameter
	/// check even though its summary says never null.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name="IPatientRecordService")]
	public interface IPatientRecordServiceAsync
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
        [OperationContract(Name = "AddCustomPatientRecordRight")]
        [return: HiXClassId("DOSSIER_RIGHTS")]
        [HiXPatientRequired]
        [ClientRegistryRegisterAddMethod]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> AddCustomPatientRecordRightAsync(PostValues postValues, ServiceViewOptions options);

        /// <summary>
        /// Retrieves a custom patient record right
        /// Depending on the interface's configuration this service will return:
        /// <list type="bullet">
        /// <item><description><see cref="PatientRecordRetrievalStatus.PatientRequired"/> when no patient id is provided and the <see cref="HiXPatientRequiredAttribute"/> is set to Required.</description></item>
        /// </list>
        /// </summary>
        /// <param name="customPatientRecordRightId">The reference to the custom patient record right</param>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract(Name = "GetCustomPatientRecordRight")]
        [return: HiXClassId("DOSSIER_RIGHTS")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        Task<ExchangeObject> GetCustomPatientRecordRightAsync([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, ServiceViewOptions options);

        /// <summary>
        /// Updates an existing patient record right that contains the given additional right.
        /// </summary>
        /// <param name="customPatientRecordRightId">The reference to the existing object..</param>
        /// <param name="postValues">The existing object's new properties.</param>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract(Name = "UpdateCustomPatientRecordRight")]
        [return: HiXClassId("DOSSIER_RIGHTS")]
        [HiXPatientRequired]
        [ClientRegistryRegisterUpdateMethod]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateCustomPatientRecordRightAsync([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, PostValues postValues, ServiceViewOptions options);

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
        [OperationContract(Name = "GetCustomPatientRecordRightViewFieldLookup")]
        [return: DisableHiXClassIdValidation]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [ClientRegistryRegisterLookupMethod]
        Task<ExchangeCollection> GetCustomPatientRecordRightViewFieldLookupAsync([HiXClassId("DOSSIER_RIGHTS")]HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, string field, [HiXParameter(AllowNull = true)]string searchText, LookupType lookupType, ServiceQueryOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the <see cref="PatientRecord"/>.
        /// </summary>
        /// <param name="patientRecordId">A <see cref="HiXObjectReference"/> containing the record id. Organisation and Id are mandatory.</param>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract(Name = "GetPatientRecord")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("DOSSIER_PATSDOSS")]
        Task<ExchangeObject> GetPatientRecordAsync([HiXClassId("DOSSIER_PATSDOSS")] HiXObjectReference patientRecordId, ServiceViewOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the <see cref="PatientRecord"/>.
        /// </summary>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract(Name = "GetGeneralPractitionerForHomecare")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_PATSDOSS")]
        Task<ExchangeObject> GetGeneralPractitionerForHomecareAsync( ServiceViewOptions options );

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the <see cref="PatientRecord"/>.
        /// </summary>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract(Name = "GetPatientTreatmentLimitations")]
        [HiXPatientRequired]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        Task<ExchangeObject> GetPatientTreatmentLimitationsAsync( ServiceViewOptions options );

        /// <summary>
        /// Returns a collection of <see cref="FavoriteList"/>.
        /// </summary>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract(Name = "GetMyFavoriteLists")]
        [return: HiXClassId("DOSSIER_LIJST")]
        Task<ExchangeCollection> GetMyFavoriteListsAsync( ServiceQueryOptions options );

        /// <summary>
        /// Returns a collection of <see cref="FavoriteListItem"/>.
        /// </summary>
        /// <param name="favoriteListId">The <see cref="HiXObjectReference"/> to the current list.</param>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract(Name = "GetItemsForFavoriteList")]
        [HiXPatientRequired(HiXPatientRequiredType.Required)]
        [return: HiXClassId("DOSSIER_LIJSTOBJ")]
        Task<ExchangeCollection> GetItemsForFavoriteListAsync([HiXClassId("DOSSIER_LIJST")] HiXObjectReference favoriteListId, ServiceQueryOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the <see cref="PatientRecord"/>.
        /// When no active patient record can be found the status parameter will indicate the reason and the object will be null.
        /// </summary>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract(Name = "GetSingleActivePatientRecord")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_PATSDOSS")]
        Task<ExchangeObjectWithStatus<PatientRecordRetrievalStatus>> GetSingleActivePatientRecordAsync(ServiceViewOptions options);

        /// <summary>
        /// Returns an <see cref="ExchangeObject"/> containing the Homecare <see cref="PatientRecord"/>.
        /// </summary>
        /// <param name="options">Defines the given view options.</param>
        [OperationContract(Name = "GetOpenHomecareDossierForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_PATSDOSS")]
        Task<ExchangeObject> GetOpenHomecareDossierForPatientAsync(ServiceViewOptions options);

        /// <summary>
        /// Async form of GetHomecareTreatmentLimitationsForPatientWithStatus. The status tells the
        /// caller why no limitations object was returned. The operation name must match the
        /// synchronous method exactly.
        /// </summary>
        [OperationContract(Name = "GetHomecareTreatmentLimitationsForPatientWithStatus")]
        [HiXPatientRequired]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        Task<ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>> GetHomecareTreatmentLimitationsForPatientWithStatusAsync(ServiceViewOptions options);

        /// <summary>
        /// Async form of GetHomecareTreatmentLimitationsForPatient, which returns the object
        /// without a status. The explicit name keeps it on the same operation as the synchronous
        /// method.
        /// </summary>
        [OperationContract(Name = "GetHomecareTreatmentLimitationsForPatient")]
        [HiXPatientRequired]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        Task<ExchangeObject> GetHomecareTreatmentLimitationsForPatientAsync(ServiceViewOptions options);
	}
}
