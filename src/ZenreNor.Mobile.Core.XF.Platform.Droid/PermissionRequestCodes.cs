/*
 * Integer codes for location, camera and microphone permission requests; all three values differ.
 */
namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    public static class PermissionRequestCodes
    {
        public const int RequestLocation = 11012;
        public const int RequestCamera = 200;
        public const int RequestMicrophone = 1;
    }
}
