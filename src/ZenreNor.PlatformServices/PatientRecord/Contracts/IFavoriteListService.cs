using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
    /// <summary>
    /// Synchronous contract for personal favorite and patient lists. It shares its namespace and
    /// operation names with IFavoriteListServiceAsync, so both interfaces describe the same service
    /// on the wire. Renaming a method here without matching the Name values in the async interface
    /// would split them into two operations. The class ids in the attributes tie each parameter and
    /// return value to a record type, so a reference of another class is not meant to be passed in.
    /// Every read here needs a current patient, while adding to a list accepts an optional one.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IFavoriteListService
    {
        /// <summary>
        /// Returns a collection of <see cref="FavoriteListItem"/>.
        /// </summary>
        /// <param name="favoriteList">The <see cref="HiXObjectReference"/> to the current list.</param>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract]
        [return: HiXClassId("DOSSIER_LIJSTOBJ")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeCollection GetActiveFavoriteListItems([HiXClassId(ClassId = "DOSSIER_LIJST")] HiXObjectReference favoriteList, ServiceQueryOptions options);

        /// <summary>
        /// Adds a patient to a list. If no list is provided then the default patient list is used.
        /// </summary>
        /// <param name="selectedList">The list to which the patient will be added. The default patient list will be used if this value is set to null.</param>
        /// <param name="description">A textual description defining a reason or comment why this patient was added to the list. The textual description can not be empty.</param>
        /// <param name="reason">If a list does not have a default description then a reason must be provided. It is, however, possible to choose one of the options defined in XDMaster when you don't want to include a textual description.</param>
        /// <param name="options">Defines the given view options. Because this operation is reflow capable, any options other than <see cref="ServiceViewOptions.ServiceOptions"/> will be ignored.</param>
        [OperationContract]
        [return: HiXClassId("DOSSIER_LIJSTOBJ")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)] //Can also be used when opening the home screen
        ExchangeObjectWithStatus<AddPatientToPersonalListStatus> AddPatientToPersonalList([HiXClassId("DOSSIER_LIJSTGEB")] HiXObjectReference selectedList, string description, string reason, ServiceViewOptions options);

        /// <summary>
        /// Retrieves all active, editable, user-specific lists.
        /// </summary>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract]
        [return: HiXClassId("DOSSIER_LIJSTGEB")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeCollection GetMyActiveEditableUserLists(ServiceQueryOptions options);

        /// <summary>
        /// Retrieves all active, editable, user-specific patient lists.
        /// </summary>
        /// <param name="options">Defines the given query options for services operating on data. Only paging is supported.</param>
        [OperationContract]
        [return: HiXClassId("DOSSIER_LIJSTGEB")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeCollection GetMyActiveEditablePatientUserLists(ServiceQueryOptions options);
    }
}
