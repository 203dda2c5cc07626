/*
 * Sealed concrete form of ClientNotificationManagerBase that adds no members of its own.
 */
namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public sealed class ClientNotificationManager : ClientNotificationManagerBase
    {
    }
}
