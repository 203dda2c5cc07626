/*
 * Declares the synchronous service contract for reading and updating routing addresses in three
 * scopes: a patient's contact addresses, a contact's routing addresses, and the current user's and
 * current patient's routing addresses. Each scope follows the same pattern. A collection query
 * takes ServiceQueryOptions, a single read by reference takes ServiceViewOptions, and an update
 * takes PostValues and answers with the object plus a PostObjectStatus. Every operation tags its
 * result with the class id ROUTEER_RADRES. IRoutingServiceAsync mirrors each operation by name, so
 * signatures here and there must change together.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IRoutingService
    {
        /// <summary>
        /// This operation, the next two and the three current-patient operations further down carry
        /// HiXPatientRequired; the contact and user operations do not.
        /// </summary>
        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        ExchangeCollection GetPatientContactAddresses(ServiceQueryOptions options);


        /// <summary>
        /// Only this operation carries ClientRegistryRegisterGetMethod, here and in the async
        /// mirror.
        /// </summary>
        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        [ClientRegistryRegisterGetMethod()]
        ExchangeObject GetPatientContactAddress([HiXClassId("ROUTEER_RADRES")]HiXObjectReference patientContactAddressId, ServiceViewOptions options);

     
        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        ExchangeObjectWithStatus<PostObjectStatus> UpdatePatientContactAddresses([HiXClassId("ROUTEER_RADRES")]HiXObjectReference patientContactAddressId, PostValues postValues, ServiceViewOptions options);


        /// <summary>
        /// contactId skips class id validation and may be null, unlike the routing address
        /// references, which are checked against ROUTEER_RADRES.
        /// </summary>
        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        ExchangeCollection GetContactRoutingAddresses([HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contactId, ServiceQueryOptions options);

 
        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        ExchangeObject GetContactRoutingAddress([HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contactId, [HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, ServiceViewOptions options);

     
        /// <summary>
        /// In the update the routing address reference may also be null, whereas
        /// GetContactRoutingAddress requires it; the same split holds for the user and
        /// current-patient updates.
        /// </summary>
        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateContactRoutingAddress([HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contactId, [HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options);

 
        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        ExchangeCollection GetUserRoutingAddresses(ServiceQueryOptions options);

     
        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        ExchangeObject GetUserRoutingAddress([HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, ServiceViewOptions options);


        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateUserRoutingAddress([HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options);


        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        ExchangeCollection GetCurrentPatientRoutingAddresses(ServiceQueryOptions options);


        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        ExchangeObject GetCurrentPatientRoutingAddress([HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, ServiceViewOptions options);


        [OperationContract()]
        [return: HiXClassId("ROUTEER_RADRES")]
        [HiXPatientRequired()]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateCurrentPatientRoutingAddress([HiXParameter(AllowNull = true), HiXClassId("ROUTEER_RADRES")]HiXObjectReference routingAddressId, PostValues postValues, ServiceViewOptions options);
    }
}
