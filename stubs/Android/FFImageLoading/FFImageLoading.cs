// Stand-in for the FFImageLoading library (image view with download cache), which no registry serves here:
// only the members the app calls. There is no image pipeline behind it: CachedImage is a plain Xamarin.Forms view
// that holds its source, and the service's cache calls have nothing to clear.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FFImageLoading.Cache
{
    /// <summary>
    /// Which cache a call addresses.
    /// </summary>
    public enum CacheType
    {
        Memory,
        Disk,
        All,
    }
}

namespace FFImageLoading
{
    /// <summary>
    /// The image service; it keeps no cache here.
    /// </summary>
    public sealed class ImageService
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        public static ImageService Instance { get; } = new ImageService();

        /// <summary>
        /// Whether loading is paused (set while a list scrolls).
        /// </summary>
        public bool IsPaused { get; private set; }

        /// <summary>
        /// Starts the service.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Pauses or resumes loading.
        /// </summary>
        public void SetPauseWork(bool pause) => IsPaused = pause;

        /// <summary>
        /// Clears a cache; there is none to clear.
        /// </summary>
        public Task InvalidateCacheAsync(Cache.CacheType cacheType) => Task.CompletedTask;
    }
}

namespace FFImageLoading.Forms
{
    /// <summary>
    /// An image view with a source, placeholders and a loading state.
    /// </summary>
    public class CachedImage : View
    {
        /// <summary>Bindable <see cref="Source"/>.</summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage));

        /// <summary>Bindable <see cref="LoadingPlaceholder"/>.</summary>
        public static readonly BindableProperty LoadingPlaceholderProperty = BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

        /// <summary>Bindable <see cref="ErrorPlaceholder"/>.</summary>
        public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

        /// <summary>
        /// Whether the view measures with its fixed size (set at start by the Android platform).
        /// </summary>
        public static bool FixedOnMeasureBehavior { get; set; } = true;

        /// <summary>The image shown.</summary>
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        /// <summary>The image shown while loading.</summary>
        public ImageSource LoadingPlaceholder { get => (ImageSource)GetValue(LoadingPlaceholderProperty); set => SetValue(LoadingPlaceholderProperty, value); }

        /// <summary>The image shown when loading fails.</summary>
        public ImageSource ErrorPlaceholder { get => (ImageSource)GetValue(ErrorPlaceholderProperty); set => SetValue(ErrorPlaceholderProperty, value); }

        /// <summary>The cache the image goes to.</summary>
        public Cache.CacheType? CacheType { get; set; }

        /// <summary>Delay before loading starts, in milliseconds.</summary>
        public int? LoadingDelay { get; set; }

        /// <summary>How the image fills the view.</summary>
        public Aspect Aspect { get; set; }

        /// <summary>Whether the image is loading.</summary>
        public bool IsLoading { get; private set; }

        /// <summary>
        /// Sets the loading state.
        /// </summary>
        public void SetIsLoading(bool isLoading) => IsLoading = isLoading;
    }
}
