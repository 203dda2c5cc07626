/*
 * Exposes FFImageLoading's cached image renderer through a constructor that takes the Android
 * context.
 */
using Android.Content;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    class CachedImageRenderer : FFImageLoading.Forms.Platform.CachedImageRenderer
    {
        public CachedImageRenderer(Context context)
            : base(context)
        { }
    }
}
