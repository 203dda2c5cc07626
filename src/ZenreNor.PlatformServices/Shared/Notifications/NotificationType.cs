// Version 2012/05/21

namespace ZenreNor.PlatformServices.Shared.Notifications
{
	/// <summary>
	/// Notification channels; None, value 0, is what an unset field holds.
	/// </summary>
	public enum NotificationType
	{
		None = 0,
		Email = 1,
		SMS = 2,
		FixedPhone = 3
	}
}
