using ZenreNor.PlatformServices.ProxyAssembly;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.EmergencyRoom.Contracts
{
    /// <summary>
    /// Provides async access to services for the Emergency Department.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IEmergencyRoomService")]
    public interface IEmergencyRoomServiceAsync
    {
        /// <summary>
        /// Gets all of available er beds for the requested location.
        /// </summary>
        /// <param name="bedState">The required state of the bed</param>
        /// <param name="options">Generic query options for searching on non-standard hix attributes.</param>
        /// <returns></returns>
        [OperationContract(Name = "GetEmergencyRoomBedsForMyLocation")]
        [return: HiXClassId(EmergencyRoomContractConstants.EmergencyRoomBed.ClassId)]
        Task<ExchangeCollection> GetEmergencyRoomBedsForMyLocationAsync(ERBedState bedState, ServiceQueryOptions options);

        /// <summary>
        /// Gets the filter data to use when filtering or searching the list with active registrations.
        /// </summary>
        /// <param name="options"> Options to further specialize the query.</param>
        /// <returns></returns>
        [OperationContract(Name = "GetMyActiveRegistrationFilterData")]
        [return: HiXClassId(EmergencyRoomContractConstants.ActiveRegistrationFilterData.ClassId)]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Medium)]
        Task<ExchangeObject> GetMyActiveRegistrationFilterDataAsync(ServiceQueryOptions options);

        /// <summary>
        /// Lists all active registrations for the specified IDs respectively.
        /// </summary>
        /// <param name="locationId">The Id of the location the registrations are located on.In case of null the myLocation of the practitioner is used.</param>
        /// <param name="specialismIds">The Id of the specialisms the registration has.</param>
        /// <param name="practitionerId">The Id of the practitioner the registration is in charge off.In case of null the current user is used.</param>
        /// <param name="statusIds">The Ids of the status the registration has.</param>
        /// <param name="options">Options to further specialize the query.</param>
        /// <returns></returns>
        [OperationContract(Name = "GetActiveRegistrations")]
        [return: HiXClassId(EmergencyRoomContractConstants.Registration.ClassId)]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Medium)]
        Task<ExchangeCollection> GetActiveRegistrationsAsync(
            [HiXClassId(EmergencyRoomContractConstants.Location.ClassId)]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference locationId,
            [HiXClassId(EmergencyRoomContractConstants.Specialism.ClassId)]
            HiXCollectionReference specialismIds,
            [HiXClassId(EmergencyRoomContractConstants.Practitioner.ClassId)]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference practitionerId,
            [HiXClassId(EmergencyRoomContractConstants.Status.ClassId)]
            HiXCollectionReference statusIds,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets the emergency registration specified.
        /// </summary>
        /// <param name="emergencyRegistrationId">The ID of the registration to get</param>
        /// <param name="options">The service view options to get the registration with.</param>
        /// <returns>The Exchangeobject containing the registration with all fellow practitioners and practitionerassignments</returns>
        [OperationContract(Name = "GetEmergencyRegistration")]
        [return: HiXClassId(EmergencyRoomContractConstants.Registration.ClassId)]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Medium)]
        [HiXPatientRequired]
        Task<ExchangeObject> GetEmergencyRegistrationAsync(
            [HiXClassId(EmergencyRoomContractConstants.Registration.ClassId)]
            HiXObjectReference emergencyRegistrationId,
            ServiceViewOptions options);
    }
}
