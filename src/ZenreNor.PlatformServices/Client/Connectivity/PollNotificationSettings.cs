using System;
using ZenreNor.PlatformServices.ClientNotifications.Contracts;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Uses polling for notifications.<br />
    /// Recommended when using offline platform (or for debugging purposes).
    /// </summary>
    public sealed class PollNotificationSettings : Connectivity.NotificationSettings
    {
        /// <summary>
        /// Determines if the async event or the sync event is used when receiving a notification.
        /// </summary>
        public bool UseAsync { get; set; } = true;

        /// <summary>
        /// Gets the connection type.
        /// </summary>
        /// <value>
        /// The connection type.
        /// </value>
        public override NotificationConnectionType ConnectionType => NotificationConnectionType.Poll;

        /// <summary>
        /// How often to poll for notifications when using polling.
        /// </summary>
        public TimeSpan PollInterval { get; set; }
    }
}
