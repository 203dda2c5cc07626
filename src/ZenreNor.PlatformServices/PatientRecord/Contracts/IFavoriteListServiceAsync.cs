using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
    /// <summary>
    /// Task-based twin of IFavoriteListService. Name is set to "IFavoriteListService" so the
    /// contract name matches the synchronous interface rather than taking this interface's own
    /// name. Each OperationContract Name drops the Async suffix so a client can call either form
    /// against the same endpoint. When an operation is added, renamed or changed in either file,
    /// the other must change the same way. That covers the signature, class ids and patient
    /// requirement, otherwise the two contracts no longer describe one service.
    /// AddPatientToPersonalListAsync keeps the patient optional because it can also be called from
    /// the home screen.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IFavoriteListService")]
    public interface IFavoriteListServiceAsync
    {
        /// <summary>
        /// Returns a collection of <see cref="FavoriteListItem"/>.
        /// </summary>
        /// <param name="favoriteList">The <see cref="HiXObjectReference"/> to the current list.</param>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract(Name = "GetActiveFavoriteListItems")]
        [return: HiXClassId("DOSSIER_LIJSTOBJ")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        Task<ExchangeCollection> GetActiveFavoriteListItemsAsync([HiXClassId(ClassId = "DOSSIER_LIJST")] HiXObjectReference favoriteList, ServiceQueryOptions options);

        /// <summary>
        /// Adds a patient to a list. If no list is provided then the default patient list is used.
        /// </summary>
        /// <param name="selectedList">The list to which the patient will be added. The default patient list will be used if this value is set to null.</param>
        /// <param name="description">A textual description defining a reason or comment why this patient was added to the list. The textual description can not be empty.</param>
        /// <param name="reason">If a list does not have a default description then a reason must be provided. It is, however, possible to choose one of the options defined in XDMaster when you don't want to include a textual description.</param>
        /// <param name="options">Defines the given view options. Because this operation is reflow capable, any options other than <see cref="ServiceViewOptions.ServiceOptions"/> will be ignored.</param>
        [OperationContract(Name = "AddPatientToPersonalList")]
        [return: HiXClassId("DOSSIER_LIJSTOBJ")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)] //Can also be used when opening the home screen
        Task<ExchangeObjectWithStatus<AddPatientToPersonalListStatus>> AddPatientToPersonalListAsync([HiXClassId("DOSSIER_LIJSTGEB")] HiXObjectReference selectedList, string description, string reason, ServiceViewOptions options);

        /// <summary>
        /// Retrieves all active, editable, user-specific lists.
        /// </summary>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract(Name = "GetMyActiveEditableUserLists")]
        [return: HiXClassId("DOSSIER_LIJSTGEB")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        Task<ExchangeCollection> GetMyActiveEditableUserListsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves all active, editable, user-specific patient lists.
        /// </summary>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract(Name = "GetMyActiveEditablePatientUserLists")]
        [return: HiXClassId("DOSSIER_LIJSTGEB")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        Task<ExchangeCollection> GetMyActiveEditablePatientUserListsAsync(ServiceQueryOptions options);
    }
}
