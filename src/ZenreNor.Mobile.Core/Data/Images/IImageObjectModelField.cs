using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Images
{
    /// <summary>
    /// Interface for a specific field holding an image.
    /// </summary>
    public interface IImageObjectModelField : IObjectModelField, ICanBeValidated
    {
        /// <summary>
        /// Wether the image is cached locally each time it is obtained.
        /// </summary>
        bool UseCache { get; set; }

        /// <summary>
        /// Gets the image source.
        /// </summary>
        ImageValue ImageSource { get; }

        /// <summary>
        /// Gets the original image value without any caching properties attached to it.
        /// </summary>
        HiXImageValue OriginalImageValue { get; }

        /// <summary>
        /// Gets whether or not the image has been locally cached
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Obtain the image for the image contained in this field.
        /// </summary>
        /// <param name="imageOptions">Specifies which type of image and its quality to retrieve.</param>
        /// <param name="cancellationToken">The token of a cancellation request.</param>
        Task<ImageValue> ObtainImageAsync(ImageOptions imageOptions, CancellationToken cancellationToken = default);
    }
}
