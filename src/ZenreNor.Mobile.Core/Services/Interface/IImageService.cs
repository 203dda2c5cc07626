using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading;
using System.Threading.Tasks;
using ImageOptions = ZenreNor.Mobile.Core.Data.Images.Models.ImageOptions;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IImageService
    {
        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageValue">The image key to find the image on the server.</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value with image paths from the server.</returns>
        Task<ImageValue> GetImageAsync(HiXImageValue imageValue, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageValue">The image key to find the image on the server.</param>
        /// <param name="options">The image options.</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value with image paths from the server.</returns>
        Task<ImageValue> GetImageAsync(HiXImageValue imageValue, ImageOptions options, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Gets the image from the cache.
        /// </summary>
        /// <param name="hixImageValue">The image key to find the image on the server .</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value with image paths from the cache.</returns>
        Task<ImageValue> GetImageFromCacheAsync(HiXImageValue hixImageValue, ImageOptions imageOptions, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageValue">The image key to find the image on the server.</param>
        /// <param name="useCache">Whether to use the cache or not.</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value with image paths from the server.</returns>
        Task<ImageValue> GetImageAsync(HiXImageValue imageValue, bool useCache, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="hixImageValue">The image key to find the image on the server.</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="useCache">Whether to use the cache or not.</param>
        /// <param name="token">The cancellation token</param>
        /// <param name="context">The context</param>
        /// <returns>The image value with image paths from the server.</returns>
        Task<ImageValue> GetImageAsync(HiXImageValue hixImageValue, ImageOptions imageOptions, bool useCache, CancellationToken token = default(CancellationToken), IHasContext context = null);
        /// <summary>
        /// Gets the image from the server and stores it in the cache.
        /// </summary>
        /// <param name="hixImageValue">The image key to find the image on the server.</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="useCache">Whether to use the cache or not</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value with image paths from the server.</returns>
        Task<ImageValue> GetAndCacheImageAsync(HiXImageValue hixImageValue, ImageOptions imageOptions, bool useCache, CancellationToken token);
        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="hixImageRequest">The imagekey and device to find the image on the server.</param>
        /// <param name="useCache">Whether to use the cache or not</param>
        /// <param name="token">The cancellation token</param>
        /// <param name="context">The context for this image call.</param>
        /// <returns>The image value with image paths from the server.</returns>
        Task<ImageValue> DownloadAndCacheImageAsync(HiXImageRequest hixImageRequest, bool useCache, CancellationToken token = default(CancellationToken), IHasContext context = null);
        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="useCache">Whether to use the cache or not</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(string imageKey, ImageOptions imageOptions, bool useCache, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(string imageKey, ImageOptions imageOptions, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="useCache">Whether to use the cache or not</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(string imageKey, bool useCache, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(string imageKey, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="context">The context for this image retrieval</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(string imageKey, IHasContext context);

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="useCache">Whether to use the cache or not</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(Guid imageKey, ImageOptions imageOptions, bool useCache, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(Guid imageKey, ImageOptions imageOptions, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="useCache">Whether to use the cache or not</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(Guid imageKey, bool useCache, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Gets the image from the server.
        /// </summary>
        /// <param name="imageKey">The image key to find the image on the server.</param>
        /// <param name="token">The cancellation token</param>
        /// <returns>The image value object with image paths from the server.</returns>
        Task<ImageValue> GetImageFromGuidAsync(Guid imageKey, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Fetches the images that are marked for preloading and makes sure they are in the cache
        /// </summary>
        Task CachePreloadedImagesAsync();
    }
}
