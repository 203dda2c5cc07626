/*
 * Declares the asynchronous service contract for client notifications. A client enables
 * notifications by connection type and gets a string back, and every other operation takes a
 * clientId string to subscribe, resume, unsubscribe, poll or disable. Each operation demands at
 * least the ApplicationScope security level.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ClientNotifications.Contracts
{
    /// <summary>
    /// The contract is exposed as INotificationSubscriptionService under this namespace, not under
    /// the interface's own name, so clients match those strings and renaming the interface changes
    /// nothing on the wire.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "INotificationSubscriptionService")]
    public interface INotificationSubscriptionServiceAsync
    {
        /// <summary>
        /// Each operation's wire name is fixed by its OperationContract Name and kept exactly as
        /// spelled, so renaming the C# method leaves clients unaffected, while editing the Name
        /// string does not.
        /// </summary>
        [OperationContract(Name = "EnableNotifcations")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<string> EnableNotifcationsAsync(NotificationConnectionType connectionType);

        [OperationContract(Name = "ResumeNotifications")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<bool> ResumeNotificationsAsync(string clientId);

        [OperationContract(Name = "ResumeNotificationSubscription")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<bool> ResumeNotificationSubscriptionAsync(string clientId, string notificationType);

        [OperationContract(Name = "ResumeNotificationSubscriptionWithFilter")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<bool> ResumeNotificationSubscriptionWithFilterAsync(string clientId, string notificationType, string filterToken);

        [OperationContract(Name = "DisableNotifcations")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<bool> DisableNotifcationsAsync(string clientId);

        [OperationContract(Name = "UnsubscribeNotification")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<bool> UnsubscribeNotificationAsync(string clientId, string notificationType);

        [OperationContract(Name = "SubscribeNotification")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<bool> SubscribeNotificationAsync(string clientId, string notificationType);

        /// <summary>
        /// The WithFilter variants add a filterToken string to the same clientId and
        /// notificationType arguments.
        /// </summary>
        [OperationContract(Name = "SubscribeNotificationWithFilter")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<bool> SubscribeNotificationWithFilterAsync(string clientId, string notificationType, string filterToken);

        [OperationContract(Name = "PollNotifications")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<List<ClientNotification>> PollNotificationsAsync(string clientId);

        /// <summary>
        /// A second poll operation under its own wire name returns one ClientNotificationInfo
        /// instead of a list of ClientNotification.
        /// </summary>
        [OperationContract(Name = "PollNotifications2")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationScope)]
        Task<ClientNotificationInfo> PollNotifications2Async(string clientId);
    }
}
