/*
 * Constant strings naming the two user delegate types, "self" and "delegate", exposed as read-only
 * properties.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
    public static class UserDelegateTypes
    {
        public static string Self
        {
            get { return "self"; }
        }

        public static string Delegate
        {
            get { return "delegate"; }
        }
    }
}
