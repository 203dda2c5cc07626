/*
 * Declares the Task-based counterpart of IRoutingService for callers that await routing address
 * operations instead of blocking. The contract attribute names it IRoutingService, and each
 * OperationContract Name repeats the synchronous method name without the Async suffix, so both
 * interfaces describe one contract. Parameter lists, class id tags and patient-required markers
 * are copied one for one from the synchronous interface. A change to either side has to be made in
 * both, or the two descriptions of the contract will differ.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    /// <summary>
    /// Name = IRoutingService, together with the same namespace, ties this interface to the same
    /// contract as IRoutingService.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IRoutingService")]
    public interface IRoutingServiceAsync
    {
        /// <summary>
        /// Each operation name must match the synchronous method exactly; renaming a method in
        /// IRoutingService without updating the string here breaks the pairing.
        /// </summary>
        [OperationContract(Name = "GetPatientContactAddresses")]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        Task<ExchangeCollection> GetPatientContactAddressesAsync(ServiceQueryOptions options);


        /// <summary>
        /// ClientRegistryRegisterGetMethod appears on this operation only, matching
        /// GetPatientContactAddress.
        /// </summary>
        [OperationContract(Name = "GetPatientContactAddress")]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        [ClientRegistryRegisterGetMethod()]
        Task<ExchangeObject> GetPatientContactAddressAsync([HiXClassId("ROUTEER_RADRES")]HiXObjectReference patientContactAddressId, ServiceViewOptions options);


        [OperationContract(Name = "UpdatePatientContactAddresses")]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdatePatientContactAddressesAsync([HiXClassId("ROUTEER_RADRES")]HiXObjectReference patientContactAddressId, PostValues postValues, ServiceViewOptions options);


        [OperationContract(Name = "GetContactRoutingAddresses")]
        [return: HiXClassId("ROUTEER_RADRES")]
        Task<ExchangeCollection> GetContactRoutingAddressesAsync([HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contactId, ServiceQueryOptions options);


        [OperationContract(Name = "GetContactRoutingAddress")]
        [return: HiXClassId("ROUTEER_RADRES")]
        Task<ExchangeObject> GetContactRoutingAddressAsync([HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contactId, [HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, ServiceViewOptions options);


        /// <summary>
        /// Both contactId and routingAddressId accept null here, while the single read
        /// GetContactRoutingAddressAsync requires routingAddressId.
        /// </summary>
        [OperationContract(Name = "UpdateContactRoutingAddress")]
        [return: HiXClassId("ROUTEER_RADRES")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateContactRoutingAddressAsync([HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contactId, [HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options);


        [OperationContract(Name = "GetUserRoutingAddresses")]
        [return: HiXClassId("ROUTEER_RADRES")]
        Task<ExchangeCollection> GetUserRoutingAddressesAsync(ServiceQueryOptions options);


        [OperationContract(Name = "GetUserRoutingAddress")]
        [return: HiXClassId("ROUTEER_RADRES")]
        Task<ExchangeObject> GetUserRoutingAddressAsync([HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, ServiceViewOptions options);

    
        [OperationContract(Name = "UpdateUserRoutingAddress")]
        [return: HiXClassId("ROUTEER_RADRES")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateUserRoutingAddressAsync([HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options);
       
    
        /// <summary>
        /// Like their synchronous counterparts, the three current-patient operations and the three
        /// patient contact address operations require a patient context; the contact and user
        /// operations do not.
        /// </summary>
        [OperationContract(Name = "GetCurrentPatientRoutingAddresses")]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        Task<ExchangeCollection> GetCurrentPatientRoutingAddressesAsync(ServiceQueryOptions options);


        [OperationContract(Name = "GetCurrentPatientRoutingAddress")]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        Task<ExchangeObject> GetCurrentPatientRoutingAddressAsync([HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, ServiceViewOptions options);


        /// <summary>
        /// The update result wraps the returned object together with a PostObjectStatus, the same
        /// shape every update in this contract returns.
        /// </summary>
        [OperationContract(Name = "UpdateCurrentPatientRoutingAddress")]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateCurrentPatientRoutingAddressAsync([HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options);
    }
}
