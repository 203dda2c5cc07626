// Stand-in for the image source handlers of Xamarin.Forms' Android platform: they decode the bitmap of a file or
// stream image source.
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Loads the bitmap of an image source.
    /// </summary>
    public interface IImageSourceHandler
    {
        /// <summary>
        /// Loads the bitmap, or null when there is none.
        /// </summary>
        Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default);
    }

    /// <summary>
    /// Loads the bitmap of a file image source: the file in the app's files, or at its path.
    /// </summary>
    public sealed class FileImageSourceHandler : IImageSourceHandler
    {
        /// <inheritdoc />
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            var file = ((FileImageSource)imagesource).File;
            return Task.FromResult(BitmapFactory.DecodeFile(File.Exists(file) ? file : context.GetFileStreamPath(file).Path));
        }
    }

    /// <summary>
    /// Loads the bitmap of a stream image source.
    /// </summary>
    public sealed class StreamImagesourceHandler : IImageSourceHandler
    {
        /// <inheritdoc />
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            using (var stream = await ((IStreamImageSource)imagesource).GetStreamAsync(cancelationToken).ConfigureAwait(false))
            {
                return stream == null ? null : await BitmapFactory.DecodeStreamAsync(stream).ConfigureAwait(false);
            }
        }
    }
}
