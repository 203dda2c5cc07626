/*
 * Three connection kinds a client picks when enabling notifications.
 */
namespace ZenreNor.PlatformServices.ClientNotifications.Contracts
{
    public enum NotificationConnectionType
    {
        Poll,
        Push,
        Manual
    }
}
