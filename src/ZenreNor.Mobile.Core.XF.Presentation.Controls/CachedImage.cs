/*
 * Extends the FFImageLoading cached image so that it caches in both memory and on disk by default,
 * and adds UseHasCache and ImageStyle settings. A static helper clears the library's disk cache.
 */
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <inheritdoc />
    public class CachedImage : FFImageLoading.Forms.CachedImage
    {
        /// <inheritdoc />
        public bool UseHasCache { get; set; } = true;

        /// <inheritdoc />
        public CachedImage()
        {
            CacheType = FFImageLoading.Cache.CacheType.All;
        }

        /// <summary>
        /// Gets or sets the image style.
        /// </summary>
        public ImageStyle ImageStyle { get; set; }

        #region Methods

        internal static void InvalidateCaches()
        {
            // The invalidation task is not awaited, so this returns before the disk cache has been
            // cleared.
            ImageService.Instance.InvalidateCacheAsync(FFImageLoading.Cache.CacheType.Disk);
        }

        #endregion
    }
}
