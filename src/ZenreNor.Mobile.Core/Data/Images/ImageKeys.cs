using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;

namespace ZenreNor.Mobile.Core.Data.Images
{
    /// <summary>
    /// Keys of the images the core itself shows, and which of them are preloaded into the image cache so they can be shown offline.
    /// </summary>
    public static class ImageKeys
    {
        /// <summary>
        /// The image shown instead of a patient photo when the user has no access to the patient; the patient photo fetches it on
        /// every call.
        /// </summary>
        public const string NoPatientAccess = "{E84DF9BB-E2AF-4E7A-979D-50487725643D}";

        /// <summary>
        /// Gets the requests, with default options, for the images that are marked for preloading.
        /// </summary>
        public static IEnumerable<ImageRequest> GetPreloadableImages()
        {
            yield return new ImageRequest { Key = new ImageKey(NoPatientAccess) };
        }
    }
}
