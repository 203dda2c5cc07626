using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Notifications;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    /// <summary>
    /// Base class for notifications that can be sent to a client
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [Serializable]
    [KnownType(typeof(TextClientNotification))]
    public abstract class ClientNotificationBase
    {
        /// <summary>
        /// Creates the header up front because the Header setter is private. Without this, callers
        /// would have no way to set Sender or Subject.
        /// </summary>
        public ClientNotificationBase()
        {
            // Runs only on normal construction. Serializers that skip constructors rely on the
            // Header data member being restored from the payload.
            Header = new NotificationHeader();
        }

        /// <summary>
        /// Notificationg recipient user id
        /// </summary>
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference RecipientId { get; set; }

        /// <summary>
        /// The Notifiaction type.
        /// </summary>
        [DataMember]
        public NotificationType NotificationType { get; set; }

        /// <summary>
        /// Notification description instance
        /// </summary>
        [DataMember]
        public NotificationHeader Header { get; private set; }
    }
}
