/*
 * Persists images in a SQLite table so they can be reused, scoped to the selected environment and
 * kept for up to seven days. GetCachedImagesAsync queries rows by key, style and dimensions,
 * deletes expired rows and drops rows from other environments. GetImageAsync turns the first
 * remaining row back into an image value, and AddMultipleImagesToCache stores new ones. A one-slot
 * semaphore guards table setup and the read path. Reads return nothing and writes stop while the
 * user is not authenticated.
 */
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache.Has;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using SQLite;

namespace ZenreNor.Mobile.Core.Images
{
    internal class PersistentImageCache : HasCache
    {
        #region Fields
        public const string ImageLibIcon = "IMAGELIB_ICON";

        /// <summary>
        /// Has a capacity of one, so only one caller at a time runs the guarded setup or read.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim;
        private readonly bool _isInitialized;
        private IEnrollmentService EnrollmentService => ServiceLocator.Default.GetService<IEnrollmentService>();
        /// <summary>
        /// Rows older than this many days are deleted the next time they are read.
        /// </summary>
        private const int CacheDurationInDays = 7;
        #endregion

        #region Constructors
        public PersistentImageCache(SQLiteAsyncConnection connection) : base(connection)
        {
            _semaphoreSlim = new SemaphoreSlim(1);

            _isInitialized = InitializeStorage();
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Ensures the PersistedImage table exists and reports true once that returns without
        /// throwing.
        /// </summary>
        private bool InitializeStorage()
        {
            if (_isInitialized)
            {
                return _isInitialized;
            }

            _semaphoreSlim.WaitAsync();

            try
            {
                EnsureTableExists<PersistedImage>();
                return true;
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns null on a cache miss. Otherwise it deserializes the first matching row and gives
        /// it options rebuilt from the row's stored style, width and height columns.
        /// </summary>
        public async Task<ImageValue> GetImageAsync(ImageKey imageKey, ImageOptions imageOptions)
        {
            var cachedImages = await GetCachedImagesAsync(imageKey, imageOptions);
            
            if (cachedImages.Any() == false)
            {
                return null;
            }

            var persistedImage = cachedImages.FirstOrDefault();

            if (persistedImage == null)
            {
                return null;
            }


            var resultingImageValue = DeserializeData<ImageValue>(persistedImage.HiXImageValue);
            resultingImageValue.SetImageOptions(new ImageOptions((ImageStyle)persistedImage.ImageStyle, new ImageDimensions(persistedImage.ImageWidth, persistedImage.ImageHeight)));
            return resultingImageValue;
        }
        
        /// <summary>
        /// Returns an empty list when the user is not authenticated, or when the query or cleanup
        /// throws; in the second case the exception message is logged as a warning.
        /// </summary>
        public async Task<IEnumerable<PersistedImage>> GetCachedImagesAsync(ImageKey imageKey, ImageOptions imageOptions)
        {
            if (IsAuthenticated() == false)
            {
                return new List<PersistedImage>();
            }

            if (!_isInitialized)
            {
                throw new InvalidOperationException("Cache has not been initialized.");
            }

            await _semaphoreSlim.WaitAsync();

            try
            {
                var imageKeyId = imageKey.ImageKeyId;
                var imageStyle = (int) imageOptions.ImageStyle;
                var imageWidth = imageOptions.Dimensions.Width;
                var imageHeight = imageOptions.Dimensions.Height;
                // The environment is read once and compared per row below, so images cached under
                // another environment are not returned.
                var environmentId = EnrollmentService.SelectedEnvironment.Id;

                var persistedImages =
                    await Connection.Table<PersistedImage>()
                        .Where(pi => pi.ImageKey == imageKeyId && pi.ImageStyle == imageStyle && pi.ImageWidth == imageWidth && pi.ImageHeight == imageHeight)
                        .ToListAsync();

                // Walks backwards so RemoveAt does not shift rows not yet visited. For example, a
                // row created 8 days ago has TotalDays 8 > 7 and is deleted from the table, while
                // one created exactly 7 days ago stays.
                for (var i = persistedImages.Count - 1; i > -1; i--)
                {
                    if (DateTime.UtcNow.Subtract(persistedImages[i].CreatedAt).TotalDays > CacheDurationInDays)
                    {
                        // This method does not take the semaphore itself, so calling it while the
                        // semaphore is held does not block.
                        await RemoveImageFromCacheAsync(persistedImages[i]);
                        persistedImages.RemoveAt(i);
                        continue;
                    }

                    // Rows from another environment are only dropped from the returned list and
                    // stay in the table.
                    if (persistedImages[i].Environment != environmentId)
                	{
                        persistedImages.RemoveAt(i);
                        continue;
                	}
                }
                return persistedImages;
            }
            catch (Exception e)
            {
                ServiceLocator.Default.GetService<ILogService>().LogWarning("Failed to get images from cache: " + e.Message);
                return new List<PersistedImage>();
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Applies each result's requested options to its image value and stores results that have
        /// a value. The authentication check returns from the whole method, so no later items are
        /// stored.
        /// </summary>
        public void AddMultipleImagesToCache(IEnumerable<ImageRequestResult> imageValues)
        {
            foreach (var imageValue in imageValues)
            {
                var value = imageValue.ImageValue;
                var imageOptions = imageValue.ImageRequest.ImageOptions;
                
                value?.SetImageOptions(imageOptions);

                if (IsAuthenticated() == false)
                {
                    return;
                }

                if (value != null)
                {
                    AddImageToCache(value);
                }
            }
        }

        #endregion

        #region Private methods

        private bool IsAuthenticated()
        {
            if (ServiceLocator.Default.GetService<IAuthenticationService>().IsAuthenticated == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stamps CreatedAt with the current UTC time, which the seven-day expiry is measured from,
        /// and records the selected environment that reads filter on.
        /// </summary>
        private void AddImageToCache(ImageValue imageValue)
        {
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Cache has not been initialized.");
            }

            var hiXImageValue = SerializeData(imageValue);

            var persistedImage = new PersistedImage()
            {
                CreatedAt = DateTime.UtcNow,
                ModifiedAt = DateTime.UtcNow,
                ImageKey = imageValue.Key.ImageKeyId,
                LibraryId = imageValue.Key.LibraryId,
                HiXImageValue = hiXImageValue,
                ImageWidth = imageValue.ImageOptions.Dimensions.Width,
                ImageHeight = imageValue.ImageOptions.Dimensions.Height,
                ImageStyle = (int)imageValue.ImageOptions.ImageStyle,
                Environment = EnrollmentService.SelectedEnvironment.Id
            };

            Connection.InsertOrReplaceAsync(persistedImage);
        }

        /// <summary>
        /// Deletes the given row by its primary key and throws if table setup did not complete.
        /// </summary>
        public async Task RemoveImageFromCacheAsync(PersistedImage persistedImage)
        {
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Cache has not been initialized.");
            }

            await Connection.DeleteAsync(persistedImage).ConfigureAwait(false);
        }
        #endregion
    }
}
