/*
 * Declares the task-returning form of the notification subscription contract: ten operations, each
 * marked as an asynchronous operation that needs only the None security level. The operations
 * match those of INotificationSubscriptionService one for one, with an Async suffix and the result
 * wrapped in a Task. INotificationSubscriptionServiceAsyncProxy implements them by passing each
 * call to its async work delegate.
 */
namespace ZenreNor.PlatformServices.ClientNotifications.Contracts
{
    [ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract", Async=true)]
    public partial interface INotificationSubscriptionServiceAsync
    {
        /// <summary>
        /// EnableNotifcationsAsync is the only operation that takes no clientId; it takes a
        /// connection type and yields a string.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<string> EnableNotifcationsAsync(NotificationConnectionType connectionType);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<bool> ResumeNotificationsAsync(string clientId);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<bool> ResumeNotificationSubscriptionAsync(string clientId, string notificationType);
        /// <summary>
        /// Takes the same clientId and notificationType as ResumeNotificationSubscriptionAsync,
        /// plus a filterToken string as the third parameter.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<bool> ResumeNotificationSubscriptionWithFilterAsync(string clientId, string notificationType, string filterToken);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<bool> DisableNotifcationsAsync(string clientId);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<bool> UnsubscribeNotificationAsync(string clientId, string notificationType);
        /// <summary>
        /// Subscribe and Unsubscribe take the same clientId and notificationType pair; the
        /// WithFilter form below adds a filterToken.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<bool> SubscribeNotificationAsync(string clientId, string notificationType);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<bool> SubscribeNotificationWithFilterAsync(string clientId, string notificationType, string filterToken);
        /// <summary>
        /// Yields the pending notifications as a bare list of ClientNotification.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ClientNotification>> PollNotificationsAsync(string clientId);
        /// <summary>
        /// Yields a ClientNotificationInfo, which carries the list together with a HostIdentifier
        /// string; when that object is serialized, an empty list is left out of the payload.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Async=true)]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Threading.Tasks.Task<ClientNotificationInfo> PollNotifications2Async(string clientId);
    }
}
