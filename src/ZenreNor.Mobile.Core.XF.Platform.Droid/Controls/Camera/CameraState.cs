/*
 * Names five camera states, from Preview through to PictureTaken.
 */
namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
    enum CameraState
    {
        Preview,
        WaitingLock,
        WaitingPreCapture,
        WaitingNonPrecapture,
        PictureTaken
    }
}
