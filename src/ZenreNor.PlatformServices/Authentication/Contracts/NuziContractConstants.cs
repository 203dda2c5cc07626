/*
 * Holds the notification name string used for NUZI logout.
 */
namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	public static class NuziContractConstants
	{
		public static class Notifications
		{
			public const string LogoutNotification = "nuzi.logout";
		}
	}
}
