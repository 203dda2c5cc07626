using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.ClientNotifications.Contracts;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Contains all settings abstractly used for notifications.
    /// </summary>
    public abstract class NotificationSettings
    {
        /// <summary>
        /// Gets the connection type.
        /// </summary>
        /// <value>
        /// The connection type.
        /// </value>
        public abstract NotificationConnectionType ConnectionType { get; }

		/// <summary>
		/// Provides connection information in case of error.
		/// </summary>
		public Func<NotificationActionRequiredEventArgs, NotificationActionRequired> NotificationActionProvider { get; set; }

		/// <summary>
		/// Provides connection information in case of error.
		/// </summary>
		public Func<NotificationActionRequiredEventArgs, Task<NotificationActionRequired>> NotificationActionProviderAsync { get; set; }

		/// <summary>
		/// Gets or sets the callback to call when a new notification is available.
		/// </summary>
		/// <value>
		/// The callback.
		/// </value>
		public Action<ClientNotification> Callback { get; set; }

        /// <summary>
        /// Gets or sets the asynchronous callback to call when a new notification is available.
        /// </summary>
        /// <value>
        /// The asynchronous callback.
        /// </value>
        public Func<ClientNotification, Task> CallbackAsync { get; set; }

        /// <summary>
        /// Enable detection of host changed check, do not use when running multiple apps from the same cookie store.
        /// </summary>
        public bool EnableHostChanged { get; set; } = false;

        /// <summary>
        /// Gets or sets the onhostchanged callback when notifications detect that the platform host has changed.
        /// </summary>
        /// <value>
        /// The onhostchanged callback.
        /// </value>
        public Action HostChanged { get; set; }
        
		/// <summary>
		/// Gets or sets the asynchronous onhostchanged callback when notifications detect that the platform host has changed.
		/// </summary>
		/// <value>
		/// The asynchronous onhostchanged callback.
		/// </value>
		public Func<Task> HostChangedAsync { get; set; }
    }
}
