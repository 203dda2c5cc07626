/*
 * Task-based counterpart of IUserNotificationConfigurationService, bound to the same contract
 * through the Name on the contract attribute and through operation names that repeat the
 * synchronous method names without the Async suffix.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IUserNotificationConfigurationService")]
    public interface IUserNotificationConfigurationServiceAsync
    {
        /// <summary>
        /// Security level, class id and parameter markers copy the synchronous operation, and the
        /// two must stay identical.
        /// </summary>
        [OperationContract(Name = "GetNotificationNameObject")]
        [return: HiXClassId("ZP_NOTIFICATIONNAME")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        Task<ExchangeObject> GetNotificationNameObjectAsync([HiXClassId("ZP_NOTIFICATIONNAME")]HiXObjectReference objectId, ServiceViewOptions options);

        [OperationContract(Name = "GetHealthPortalNotificationNames")]
        [return: HiXClassId("ZP_NOTIFICATIONNAME")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        Task<ExchangeCollection> GetHealthPortalNotificationNamesAsync(ServiceQueryOptions options);
    }
}
