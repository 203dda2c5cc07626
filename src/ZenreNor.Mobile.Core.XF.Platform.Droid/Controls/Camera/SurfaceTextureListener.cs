/*
 * Bridges TextureView surface events to an awaitable result and a resize callback. The first
 * available surface completes the task inherited from the awaitable base, and size changes are
 * forwarded as transform requests.
 */
using Android.Graphics;
using Android.Views;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera.Interfaces;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Controls.Camera
{
    internal class SurfaceTextureListener : AwaitableCallBack<SurfaceTexture?>, TextureView.ISurfaceTextureListener
    {
        private readonly ISurfaceTextureListener _surfaceTextureListener;

        public SurfaceTextureListener(ISurfaceTextureListener surfaceTextureListener)
        {
            _surfaceTextureListener = surfaceTextureListener ?? throw new ArgumentNullException(nameof(surfaceTextureListener));
        }

        public void OnSurfaceTextureAvailable(SurfaceTexture? surface, int width, int height)
        {
            // TrySetResult lets later availability events pass without throwing once the task has
            // completed.
            TaskCompletionSource.TrySetResult(surface);
        }

        public bool OnSurfaceTextureDestroyed(SurfaceTexture? surface)
        {
            // Returning true tells Android that the texture may be released when the view destroys
            // it.
            return true;
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture? surface, int width, int height)
        {
            // New dimensions are forwarded so the owner can recompute the preview transform.
            _surfaceTextureListener.ApplyTransform(width, height);
        }

        public void OnSurfaceTextureUpdated(SurfaceTexture? surface)
        {
            
        }
    }
}
