using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ClientNotificationManager
{
	/// <summary>
	/// Contract for pausing, resuming and ending one client's notifications, keyed by clientId.
	/// Pausing keeps the subscription on the subscription server, but ending removes it, so a
	/// resume can only apply to notifications paused by DisableNotificationsAsync.
	/// </summary>
	public interface IClientNotificationManager
	{
		/// <summary>
		/// Pauses all notifications of a specific client, but does not end the subscription on the notification subscription server.
		/// </summary>
		/// <param name="clientId">The ClientId of the client whose notifications to pause</param>
		Task DisableNotificationsAsync(string clientId);

		/// <summary>
		/// Resumes all subscriptions that have been suspended by a <see cref="DisableNotificationsAsync"/> call.
		/// </summary>
		/// <param name="clientId">The clientId that has its notifications resumed</param>
		Task ResumeNotificationsAsync(string clientId);

		/// <summary>
		/// Unsubscribe at the NotificationSubscription server and stop the polling of notifications.
		/// </summary>
		/// <param name="clientId">ClientID for the client subscriptions  that must be ended.</param>
		Task EndNotificationsAsync(string clientId);
	}
}
