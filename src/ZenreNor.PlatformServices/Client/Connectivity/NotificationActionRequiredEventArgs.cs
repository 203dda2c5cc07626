/*
 * Carries a single settable flag, IsExpired, which defaults to false.
 */
namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public sealed class NotificationActionRequiredEventArgs
    {
        public bool IsExpired { get; set; }
    }
}
