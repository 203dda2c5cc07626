/*
 * Declares one method that applies a transform for a given view width and height.
 */
namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces
{
    interface ISurfaceTextureListener
    {
        void ApplyTransform(int viewWidth, int viewHeight);
    }
}
