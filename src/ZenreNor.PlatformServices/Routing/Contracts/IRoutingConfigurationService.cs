using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    /// <summary>
    /// Service definition: routing configuration service. Service is used to get system's routing configuration
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
    public interface IRoutingConfigurationService
    {
        /// <summary>
        /// Determine whether sending email is supported
        /// </summary>
        /// <returns>True if sending emails is supported, otherwise false</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        bool CanSendEmail();

        /// <summary>
        /// Determine whether sending sms is supported
        /// </summary>
        /// <returns>True if sending sms is supported, otherwise false</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        bool CanSendSms();

        /// <summary>
        /// The collection items are tagged with the address-type class id. GetAddressType's
        /// parameter and return value use the same id, so an item's reference can be passed
        /// straight back to GetAddressType.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("ROUTEER_RADRTYPE")]
        ExchangeCollection GetAddressTypes(ServiceQueryOptions options);

        /// <summary>
        /// Gets the anonymous patient phone call prefix.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        string GetAnonymousCallPrefix();

        /// <summary>
        /// Gets the phone country code.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        string GetPhoneCountryCode();

        /// <summary>
        /// Get a specific type of linkd address type
        /// </summary>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("ROUTEER_RADRTYPE")]
        ExchangeObject GetAddressType([HiXClassId("ROUTEER_RADRTYPE")]HiXObjectReference adressTypeId, ServiceViewOptions options);
    }

    /// <summary>
    /// Service definition: routing configuration service. Service is used to get system's routing configuration
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IRoutingConfigurationService")]
    public interface IRoutingConfigurationServiceAsync
    {
        /// <summary>
        /// Determine whether sending email is supported
        /// </summary>
        /// <returns>True if sending emails is supported, otherwise false</returns>
        [OperationContract(Name = "CanSendEmail")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        Task<bool> CanSendEmailAsync();

        /// <summary>
        /// Determine whether sending sms is supported
        /// </summary>
        /// <returns>True if sending sms is supported, otherwise false</returns>
        [OperationContract(Name = "CanSendSms")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        Task<bool> CanSendSmsAsync();

        /// <summary>
        /// The Name on OperationContract maps this Async method to the same wire operation as the
        /// synchronous GetAddressTypes. The Name on the service contract makes both interfaces one
        /// service. Each Name must stay equal to the synchronous counterpart.
        /// </summary>
        [OperationContract(Name = "GetAddressTypes")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("ROUTEER_RADRTYPE")]
        Task<ExchangeCollection> GetAddressTypesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Gets the anonymous patient phone call prefix.
        /// </summary>
        [OperationContract(Name = "GetAnonymousCallPrefix")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        Task<string> GetAnonymousCallPrefixAsync();

        /// <summary>
        /// Gets the phone country code.
        /// </summary>
        [OperationContract(Name = "GetPhoneCountryCode")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        Task<string> GetPhoneCountryCodeAsync();

        /// <summary>
        /// Get a specific type of linkd address type
        /// </summary>
        [OperationContract(Name = "GetAddressType")]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("ROUTEER_RADRTYPE")]
        Task<ExchangeObject> GetAddressTypeAsync([HiXClassId("ROUTEER_RADRTYPE")]HiXObjectReference adressTypeId, ServiceViewOptions options);
    }
}
