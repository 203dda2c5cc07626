/*
 * Fetches images for the mobile client, first from a SQLite-backed persistent cache and otherwise
 * by a remote image call, then stores downloaded results in that cache. Concurrent requests with
 * the same key, options and selected environment are merged: the first request queues a loader
 * holder, and later callers share its task until it completes. Downloads run one at a time behind
 * a semaphore, and the cache is checked again after the lock is taken, so a waiting caller can
 * pick up what the previous download just stored. Logon messages refresh the preloadable images,
 * and logoff messages drain and dispose the queued holders.
 */
namespace ZenreNor.Mobile.Core.Services
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core.Authentication;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Images;
    using ZenreNor.Mobile.Core.Data.Images.Models;
    using ZenreNor.Mobile.Core.Data.Images.Models.Has;
    using ZenreNor.Mobile.Core.Images;
    using ZenreNor.Mobile.Core.Repositories.Interfaces;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.PlatformServices.MasterData.Contracts;

    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

    using ImageOptions = ZenreNor.Mobile.Core.Data.Images.Models.ImageOptions;

    /// <summary>
    /// Provides methods related to Images in Mobile Clients.
    /// </summary>
    internal class ImageService : IImageService, IDisposable
    {
        /// <summary>
        /// File name handed to the connection provider; the image cache lives in its own SQLite
        /// database file.
        /// </summary>
        private const string DatabaseFile = "ImageCacheStore.db3";
        public const bool UseCacheStandardValue = true;
        /// <summary>
        /// Static, so one request collection is shared by every instance; CachePreloadedImagesAsync
        /// clears and refills it on each run.
        /// </summary>
        private static readonly HiXImageRequestCollection _requestedImages = new HiXImageRequestCollection();
        private readonly PersistentImageCache _persistentImageCache;
        /// <summary>
        /// Created with a count of one in the constructor, which makes it a mutex that lets only
        /// one download run at a time.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim;
        /// <summary>
        /// Loader holders for in-flight and finished requests. Only the logoff handler takes
        /// entries out, so finished holders stay here until then.
        /// </summary>
        private readonly BlockingCollection<IImageloaderTaskHolder> _imageloaderTaskHolders;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageService"/> class without using a cache.
        /// </summary>
        /// <param name="connectionProvider">The connectionProvider.</param>
        public ImageService(ISQLiteAsyncConnectionProvider connectionProvider)
        {
            if (connectionProvider == null)
            {
                throw new ArgumentNullException(nameof(connectionProvider));
            }

            _semaphoreSlim = new SemaphoreSlim(1);
            _imageloaderTaskHolders = new BlockingCollection<IImageloaderTaskHolder>();
            // The cache is built once per instance over the connection for DatabaseFile, and
            // afterwards it is used through the PersistentImageCache property.
            _persistentImageCache = new PersistentImageCache(connectionProvider.GetConnection(DatabaseFile));
            // After each logon the preloadable images are downloaded again and replace their
            // cached copies.
            MessagingService.Subscribe<UserLoggedOnMessage>(this, async msg =>
                {
                    try
                    {
                        await CachePreloadedImagesAsync();
                    }
                    catch (Exception)
                    {
                        // Preloading is best effort; images are loaded on demand when it fails.
                    }
                }, null);
            // On logoff the queue is drained, so the next session starts with an empty queue and
            // no earlier holder can be matched.
            MessagingService.Subscribe<UserLoggedOffMessage>(this, msg =>
                {
                    // Count is read on every pass and TryTake waits up to one second per attempt,
                    // so the loop ends once the queue is empty.
                    while (_imageloaderTaskHolders.Count > 0)
                    {
                        IImageloaderTaskHolder imageTaskHolder;
                        if (_imageloaderTaskHolders.TryTake(out imageTaskHolder, TimeSpan.FromSeconds(1)))
                        {
                            (imageTaskHolder as IDisposable)?.Dispose();
                        }
                    }
                }, null);
        }


        /// <summary>
        /// Gets the messaging service.
        /// </summary>
        /// <value>The messaging service.</value>
        public IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        /// <summary>
        /// Gets the enrollment service.
        /// </summary>
        /// <value>The enrollment service.</value>
        public IEnrollmentService EnrollmentService => ServiceLocator.Default.GetService<IEnrollmentService>();

        /// <summary>
        /// Every cache call in this class goes through this virtual property rather than the field,
        /// so an override swaps the cache on all paths.
        /// </summary>
        internal virtual PersistentImageCache PersistentImageCache => _persistentImageCache;

        /// <summary>
        /// Rebuilds the shared request list from the preloadable image keys and downloads them in
        /// one call. It then deletes every cached entry with the same key and options before adding
        /// the new results, so no older copy remains beside the fresh one. A failed download gives
        /// an empty result and leaves the cache untouched.
        /// </summary>
        public async Task CachePreloadedImagesAsync()
        {
            _requestedImages.Clear();
            _requestedImages.AddRange(ImageKeys.GetPreloadableImages().Select(image => ImageHelpers.ToHiXImageRequest(image)));
            var imagesToCache = await DownloadImagesAsync(_requestedImages);

            foreach (var imageRequestResult in imagesToCache)
            {
                // Lookups use the key and options of the request that produced the result, not
                // those of the returned value.
                var previousImagesInCache = await PersistentImageCache.GetCachedImagesAsync(imageRequestResult.ImageRequest.Key, imageRequestResult.ImageRequest.ImageOptions);
                foreach (var presistentImage in previousImagesInCache)
                {
                    await PersistentImageCache.RemoveImageFromCacheAsync(presistentImage);
                }
            }

            CacheImages(imagesToCache);
        }

        /// <summary>
        /// Resolves the image repository on every call and runs its service call definition. A null
        /// call result becomes an empty list, so callers can enumerate without checking.
        /// </summary>
        public virtual async Task<IEnumerable<ImageRequestResult>> DownloadImagesAsync(HiXImageRequestCollection hixImageRequests, IHasContext context = null)
        {
            var definition = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IImageRepository>().GetImageServiceCallDefinition(hixImageRequests, context);
            var hasServiceCallResult = await definition.ExecuteAsync();

            return hasServiceCallResult?.Result ?? new List<ImageRequestResult>();
        }

        public void CacheImages(IEnumerable<ImageRequestResult> imagesToCache)
        {
            PersistentImageCache.AddMultipleImagesToCache(imagesToCache);
        }

        /// <summary>
        /// Returns null when the cache has no entry or the entry has no data. Cancellation is
        /// checked only after the lookup, and awaiting the canceled task throws
        /// TaskCanceledException to the caller.
        /// </summary>
        public virtual async Task<ImageValue> GetImageFromCacheAsync(HiXImageValue hixImageValue, ImageOptions imageOptions, CancellationToken token)
        {
            var image = await PersistentImageCache.GetImageAsync(ImageHelpers.ToImageKey(hixImageValue.Key), imageOptions);
            if (image?.Data == null)
            {
                return null;
            }

            return token.IsCancellationRequested ? await Task.FromCanceled<ImageValue>(token) : image;
        }

        #region GetImageFromGuidAsync

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(Guid imageKey, CancellationToken token)
        {
            // Every Guid overload formats the key with the "B" specifier, the hyphenated form
            // wrapped in braces, and passes it to a string overload.
            return GetImageFromGuidAsync(imageKey.ToString("B"), new ImageOptions(), true, token);
        }

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(Guid imageKey, bool useCache, CancellationToken token)
        {
            return GetImageFromGuidAsync(imageKey.ToString("B"), new ImageOptions(), useCache, token);
        }

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(Guid imageKey, ImageOptions imageOptions, CancellationToken token)
        {
            return GetImageFromGuidAsync(imageKey.ToString("B"), imageOptions, true, token);
        }

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(Guid imageKey, ImageOptions imageOptions, bool useCache, CancellationToken token)
        {
            return GetImageFromGuidAsync(imageKey.ToString("B"), imageOptions, useCache, token);
        }

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(string imageKey, CancellationToken token)
        {
            // String keys are wrapped as a HiXImageKey with "IMAGELIB_ICON" as its first argument
            // and sent through GetImageAsync. Missing options and useCache arguments become new
            // ImageOptions and true.
            var hixImageValue = new HiXImageValue(new HiXImageKey("IMAGELIB_ICON", imageKey));
            return GetImageAsync(hixImageValue, new ImageOptions(), true, token);
        }

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(string imageKey, IHasContext context)
        {
            var hixImageValue = new HiXImageValue(new HiXImageKey("IMAGELIB_ICON", imageKey));
            // The only overload here that passes a context; it uses no cancellation token.
            return GetImageAsync(hixImageValue, new ImageOptions(), true, CancellationToken.None, context);
        }

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(string imageKey, bool useCache, CancellationToken token)
        {
            var hixImageValue = new HiXImageValue(new HiXImageKey("IMAGELIB_ICON", imageKey));
            return GetImageAsync(hixImageValue, new ImageOptions(), useCache, token);
        }

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(string imageKey, ImageOptions imageOptions, CancellationToken token)
        {
            var hixImageValue = new HiXImageValue(new HiXImageKey("IMAGELIB_ICON", imageKey));
            return GetImageAsync(hixImageValue, imageOptions, true, token);
        }

        /// <inheritdoc />
        public Task<ImageValue> GetImageFromGuidAsync(string imageKey, ImageOptions imageOptions, bool useCache, CancellationToken token)
        {
            var hixImageValue = new HiXImageValue(new HiXImageKey("IMAGELIB_ICON", imageKey));
            return GetImageAsync(hixImageValue, imageOptions, useCache, token);
        }

        #endregion

        #region GetImageAsync

        /// <inheritdoc />
        public virtual Task<ImageValue> GetImageAsync(HiXImageValue imageValue, CancellationToken token)
        {
            // These overloads fill in new ImageOptions and a useCache of true where needed and
            // forward to the full overload below.
            return GetImageAsync(imageValue, new ImageOptions(), true, token);
        }

        /// <inheritdoc />
        public virtual Task<ImageValue> GetImageAsync(HiXImageValue imageValue, bool useCache, CancellationToken token)
        {
            return GetImageAsync(imageValue, new ImageOptions(), useCache, token);
        }

        /// <inheritdoc />
        public virtual Task<ImageValue> GetImageAsync(HiXImageValue imageValue, ImageOptions imageOptions, CancellationToken token)
        {
            return GetImageAsync(imageValue, imageOptions, true, token);
        }

        /// <inheritdoc />
        public virtual Task<ImageValue> GetImageAsync(HiXImageValue hixImageValue, ImageOptions imageOptions, bool useCache, CancellationToken token, IHasContext context = null)
        {
            // Cancellation is checked before the argument checks, so a canceled token with a null
            // value yields a canceled task instead of an exception.
            if (token.IsCancellationRequested)
            {
                return Task.FromCanceled<ImageValue>(token);
            }

            if (hixImageValue == null)
            {
                throw new ArgumentNullException(nameof(hixImageValue));
            }

            if (imageOptions == null)
            {
                throw new ArgumentNullException(nameof(imageOptions));
            }

            // A value without a key and an unauthenticated user both complete with null rather
            // than throwing.
            if (hixImageValue.Key == null)
            {
                return Task.FromResult<ImageValue>(null);
            }

            if (!ServiceLocator.Default.GetService<IAuthenticationService>().IsAuthenticated)
            {
                return Task.FromResult<ImageValue>(null);
            }

            // Check if the HiX image is a duplicate.
            //
            // Note:
            // The reference is needed for excluding the to be initialized IImageLoaderTask from the search in the queue.
            // The IImageLoaderTask is initialized it will try to add itself to the queue when there are no duplicates in the queue.
            var createdImageTaskLoader = ImageloaderTaskHolder.Create(hixImageValue.Key.ImageKey, imageOptions);
            // Searches the queue for a holder with the same key, options and currently selected
            // environment as the new holder.
            var inMemoryImageTaskHolder = _imageloaderTaskHolders.FirstOrDefault(imageTaskHolder => IsEqualImageTaskHolder(imageTaskHolder, createdImageTaskLoader.Key, createdImageTaskLoader.ImageOptions));

            // A matching holder that is still loading means an identical request is in flight. The
            // new holder is disposed and the caller shares the existing task instead of starting a
            // second load. A completed match is ignored and a fresh load starts.
            if (inMemoryImageTaskHolder != null && !inMemoryImageTaskHolder.ImageLoaderTask.Task.IsCompleted)
            {
                (createdImageTaskLoader as IDisposable)?.Dispose();
                createdImageTaskLoader = null;

                return inMemoryImageTaskHolder.ImageLoaderTask.Task;
            }

            inMemoryImageTaskHolder = createdImageTaskLoader;
            // The holder is queued only if no equal holder is already there. When a completed
            // equal holder is queued, the new holder still loads but is not added.
            if (_imageloaderTaskHolders.Any(queuedImage => IsEqualImageTaskHolder(queuedImage, createdImageTaskLoader.Key, createdImageTaskLoader.ImageOptions)) == false)
            {
                _imageloaderTaskHolders.Add(inMemoryImageTaskHolder);
            }

            // The load starts without being awaited. The continuation copies its outcome onto the
            // holder's completion source, and the caller receives that source's task.
            GetImageInternalAsync(hixImageValue, imageOptions, useCache, token, context)
                .ContinueWith(getImageTask =>
                {
                    if (getImageTask == null)
                    {
                        inMemoryImageTaskHolder.ImageLoaderTask.TrySetException(new NullReferenceException());
                        return;
                    }

                    // A fault passes on the task's AggregateException, not its inner exception.
                    if (getImageTask.IsFaulted)
                    {
                        inMemoryImageTaskHolder.ImageLoaderTask.TrySetException(getImageTask.Exception);
                        return;
                    }

                    if (getImageTask.IsCanceled)
                    {
                        inMemoryImageTaskHolder.ImageLoaderTask.TrySetCanceled();
                        return;
                    }

                    // A null result completes the holder with null, so the caller gets null rather
                    // than an error.
                    if (getImageTask.Result == null)
                    {
                        inMemoryImageTaskHolder.ImageLoaderTask.TrySetResult(null);
                        return;
                    }

                    var imageResult = getImageTask.Result;
                    inMemoryImageTaskHolder.ImageLoaderTask.TrySetResult(imageResult);

                    // Besides its own holder, every queued holder that matches the returned
                    // image's key id and options, compared the same way as before, receives the
                    // same result. TrySetResult leaves holders that are already completed
                    // unchanged.
                    foreach (var queuedImage in _imageloaderTaskHolders.Where(queuedImage => IsEqualImageTaskHolder(queuedImage, imageResult?.Key?.ImageKeyId, imageResult?.ImageOptions)).ToList())
                    {
                        if (getImageTask.IsFaulted || getImageTask.IsCanceled || getImageTask.Result == null)
                        {
                            queuedImage.ImageLoaderTask.TrySetCanceled();
                        }
                        else
                        {
                            queuedImage.ImageLoaderTask.TrySetResult(imageResult);
                        }
                    }
                });

            // Returned before the load finishes; it completes when the continuation above sets the
            // holder.
            return inMemoryImageTaskHolder.ImageLoaderTask.Task;

            // Local function for determining whether the queued and created image task holders are equal.
            // pre: queuedImage != null, key != null, imageOptions != null.
            bool IsEqualImageTaskHolder(IImageloaderTaskHolder imageTaskHolder, string key, ImageOptions imageOptions1)
            {
                // Any null argument counts as no match rather than an error.
                if (imageTaskHolder == null || key == null || imageOptions1 == null) return false;

                // Keys compare case-insensitively and options by Equals, and the holder's
                // environment id is compared with the currently selected environment, so holders
                // from a previous environment never match.
                return
                    imageTaskHolder.Key.Equals(key, StringComparison.OrdinalIgnoreCase) &&
                    imageTaskHolder.ImageOptions.Equals(imageOptions1) &&
                    imageTaskHolder.EnviromentId.Equals(EnrollmentService.SelectedEnvironment.Id, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Gets the image for the specified image key and options. It'll try the cache first and after that it will remote call the image.
        /// </summary>
        /// <param name="hixImageValue">The image request.</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="token">The cancellation token.</param>
        /// <param name="context">The request context.</param>
        /// <returns>The image if it was successfully retrieved; <c>null</c> otherwise.</returns>
        private async Task<ImageValue> GetImageInternalAsync(HiXImageValue hixImageValue, ImageOptions imageOptions, bool useCache, CancellationToken token, IHasContext context = null)
        {
            // Check cache
            if (useCache)
            {
                // The first cache check runs without the lock, so cached images return without
                // waiting behind a download.
                var image = await GetImageFromCacheAsync(hixImageValue, imageOptions, token);
                if (image != null)
                {
                    return image;
                }
            }

            // Wait for lock and try to download the image.
            await _semaphoreSlim.WaitAsync();
            try
            {
                // Second check under the lock: a caller that waited while another caller
                // downloaded the same image now finds it cached. With useCache false both checks
                // are skipped and the image is always downloaded.
                if (useCache)
                {
                    // Sequential proof that the second thread to request the same image doesn't try to download it as well.
                    var image = await GetImageFromCacheAsync(hixImageValue, imageOptions, token);
                    if (image != null)
                    {
                        return image;
                    }
                }

                var getImageTask = DownloadAndCacheImageAsync(ImageHelpers.CreateHiXImageRequest(imageOptions, hixImageValue), useCache, token, context);
                // If the token is already canceled, DownloadAndCacheImageAsync returns a canceled
                // task at once, and that becomes a cancellation here without awaiting a download.
                if (getImageTask.IsCanceled)
                {
                    return await Task.FromCanceled<ImageValue>(token);
                }
                var imageResult = await getImageTask;

                return token.IsCancellationRequested ? await Task.FromCanceled<ImageValue>(token) : imageResult;
            }
            catch (TaskCanceledException cancel)
            {
                // Awaiting the faulted task rethrows the cancellation exception, so the async
                // method's task ends canceled while finally still releases the semaphore.
                return await Task.FromException<ImageValue>(cancel);
            }
            finally
            {
                // Released on every path, including cancellation and download failures, so later
                // requests are not blocked.
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Adds the specified HiX image request to the request collection, gets the requested image and caches the image.
        /// </summary>
        /// <param name="hixImageValue">THix image value.</param>
        /// <param name="imageOptions">The image options.</param>
        /// <param name="useCache">Flag to indicate if the image should be cached.</param>
        /// <param name="token">The cancellation token.</param>
        public async Task<ImageValue> GetAndCacheImageAsync(HiXImageValue hixImageValue, ImageOptions imageOptions, bool useCache, CancellationToken token)
        {
            // Unlike GetImageInternalAsync, this makes no cache lookup: the image is always
            // downloaded, one caller at a time under the same semaphore.
            await _semaphoreSlim.WaitAsync();
            try
            {
                var getImageTask = DownloadAndCacheImageAsync(ImageHelpers.CreateHiXImageRequest(imageOptions, hixImageValue), useCache, token);
                if (getImageTask.IsCanceled)
                {
                    return await Task.FromCanceled<ImageValue>(token);
                }
                var imageResult = await getImageTask;

                return token.IsCancellationRequested ? await Task.FromCanceled<ImageValue>(token) : imageResult;
            }
            catch (TaskCanceledException cancel)
            {
                return await Task.FromException<ImageValue>(cancel);
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        public virtual async Task<ImageValue> DownloadAndCacheImageAsync(HiXImageRequest hiXImageRequest, bool useCache, CancellationToken token, IHasContext context = null)
        {
            // A canceled token ends the call before the argument check and yields a canceled task.
            if (token.IsCancellationRequested)
            {
                return await Task.FromCanceled<ImageValue>(token);
            }
            if (hiXImageRequest == null)
            {
                throw new ArgumentNullException(nameof(hiXImageRequest));
            }

            // The single request is wrapped in a one-item collection because the download call
            // takes a collection.
            var imageRequestCollection = new HiXImageRequestCollection { hiXImageRequest };
            var downloadImages = await DownloadImagesAsync(imageRequestCollection, context);

            // An empty download result leaves nothing to cache or return, so the method returns
            // null.
            if (downloadImages == null || !downloadImages.Any())
            {
                return null;
            }

            // Everything downloaded is cached before the key match below, so results are stored
            // even when none of them matches the request.
            if (useCache)
            {
                CacheImages(downloadImages);
            }

            var hixImageKey = hiXImageRequest?.Key?.ImageKey;
            if (hixImageKey == null)
            {
                return null;
            }

            // Picks the result whose key id equals the requested key, ignoring case; more than one
            // match makes SingleOrDefault throw InvalidOperationException.
            var returnedImage = downloadImages
                .SingleOrDefault(downloadedImage => downloadedImage.ImageValue.Key.ImageKeyId.Equals(hixImageKey, StringComparison.OrdinalIgnoreCase));

            if (returnedImage == null)
            {
                return null;
            }

            // Copies the request's options onto the value so it carries the options it was fetched
            // with, which the merge step in GetImageAsync compares against queued holders.
            returnedImage.ImageValue.SetImageOptions(returnedImage.ImageRequest.ImageOptions);

            return token.IsCancellationRequested ? Task.FromCanceled<ImageValue>(token).Result : returnedImage.ImageValue;
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        /// Unsubscribes both handlers from the messaging service resolved at this moment, so logon
        /// and logoff messages no longer reach this instance.
        /// </summary>
        public void Dispose()
        {
            MessagingService.Unsubscribe<UserLoggedOnMessage>(this);
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
        }
#endregion
    }
}
