/*
 * Declares a small service contract for looking up notification names under class id
 * ZP_NOTIFICATIONNAME: one object by reference, or a collection of health portal notification
 * names.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IUserNotificationConfigurationService
    {
        /// <summary>
        /// Both operations set MinimumLevel to None; changing it here means changing it in the
        /// async mirror too.
        /// </summary>
        [OperationContract()]
        [return: HiXClassId("ZP_NOTIFICATIONNAME")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        ExchangeObject GetNotificationNameObject([HiXClassId("ZP_NOTIFICATIONNAME")]HiXObjectReference objectId, ServiceViewOptions options);

        [OperationContract()]
        [return: HiXClassId("ZP_NOTIFICATIONNAME")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        ExchangeCollection GetHealthPortalNotificationNames(ServiceQueryOptions options);

    }
}
