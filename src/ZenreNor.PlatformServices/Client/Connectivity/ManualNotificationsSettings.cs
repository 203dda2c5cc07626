using ZenreNor.PlatformServices.ClientNotifications.Contracts;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Allows manual notification control.
    /// </summary>
    /// <remarks>
    /// BE AWARE!!<br />
    /// USE THESE SETTINGS WITH CARE
    /// </remarks>
    public sealed class ManualNotificationsSettings : Connectivity.NotificationSettings
    {
        /// <summary>
        /// Gets the connection type.
        /// </summary>
        /// <value>
        /// The connection type.
        /// </value>
        public override NotificationConnectionType ConnectionType => NotificationConnectionType.Manual;
    }
}
