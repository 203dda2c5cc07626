/*
 * Conversions between the app's image models and the HiX protocol types used to request and return
 * images. Requests, results, keys and values map in both directions, and ImageOptions can be built
 * from a HiX request or turned into one for a HiX value. Dark and Light map directly, and a
 * missing or unmatched style falls back to Dark. Width and height carry over only when both are
 * present on the HiX side, or when Dimensions is non-null on the app side. Most converters reject
 * a null input with ArgumentNullException, and nested conversions pass that on.
 */
using System;

using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Images.Models
{
    internal static class ImageHelpers
    {
        public static ImageRequestResult ToImageRequestResult(this HiXImageRequestResult hixImageRequestResult)
        {
            if (hixImageRequestResult == null)
            {
                throw new ArgumentNullException(nameof(hixImageRequestResult));
            }

            var imageRequest = hixImageRequestResult.Request;
            var imageValue = hixImageRequestResult.Value;

            // Request and value go through their own converters, so a null Request or Value throws
            // ArgumentNullException from there.
            return new ImageRequestResult
            {
                ImageRequest = imageRequest.ToImageRequest(),
                ImageValue = imageValue.ToImageValue()
            };
        }
        public static ImageRequest ToImageRequest(this HiXImageRequest hixImageRequest)
        {
            if (hixImageRequest == null)
            {
                throw new ArgumentNullException(nameof(hixImageRequest));
            }

            // A null HiX key throws from ToImageKey.
            var imageRequest = new ImageRequest
            {
                Key = hixImageRequest.Key.ToImageKey(),
            };

            // A missing style becomes Dark, and the style-only constructor gives the default size
            // of 32 by 32.
            var imageStyle = hixImageRequest.ImageStyle.ConvertToImageStyle();
            imageRequest.ImageOptions = new ImageOptions(imageStyle);

            // Both height and width are needed to replace the default size; for example, a height
            // of 64 with no width keeps 32 by 32.
            if (!hixImageRequest.ImageHeight.HasValue)
            {
                return imageRequest;
            }

            if (!hixImageRequest.ImageWidth.HasValue)
            {
                return imageRequest;
            }

            // ImageDimensions takes the width first, then the height.
            imageRequest.ImageOptions = new ImageOptions(imageStyle, new ImageDimensions(hixImageRequest.ImageWidth.Value, hixImageRequest.ImageHeight.Value));
            return imageRequest;
        }

        public static HiXImageRequest ToHiXImageRequest(this ImageRequest imageRequest)
        {
            if (imageRequest == null)
            {
                throw new ArgumentNullException(nameof(imageRequest));
            }

            var hixImageRequest = new HiXImageRequest
            {
                Key = imageRequest.Key.ToHiXImageKey()
            };

            // Without options only the key is sent, and style and size are left unset.
            var imageRequestDimensions = imageRequest.ImageOptions;
            if (imageRequestDimensions == null)
            {
                return hixImageRequest;
            }

            // Style is always sent once options exist; any style other than Light is sent as Dark.
            hixImageRequest.ImageStyle = imageRequestDimensions.ImageStyle.ConvertToHiXImageStyle();
            var dimensions = imageRequestDimensions.Dimensions;
            // Null dimensions send the style without a size.
            if (dimensions == null)
            {
                return hixImageRequest;
            }

            hixImageRequest.ImageHeight = dimensions.Height;
            hixImageRequest.ImageWidth = dimensions.Width;
            return hixImageRequest;
        }

        public static HiXImageRequest CreateHiXImageRequest(this ImageOptions imageOptions, HiXImageValue hixImageValue)
        {
            if (imageOptions == null)
            {
                throw new ArgumentNullException(nameof(imageOptions));
            }

            // hixImageValue must be non-null; its HiX key is reused without conversion.
            var imageRequest = new HiXImageRequest
            {
                Key = hixImageValue.Key
            };

            imageRequest.ImageStyle = imageOptions.ImageStyle.ConvertToHiXImageStyle();
            var dimensions = imageOptions.Dimensions;
            if (dimensions == null)
            {
                return imageRequest;
            }

            imageRequest.ImageHeight = dimensions.Height;
            imageRequest.ImageWidth = dimensions.Width;
            return imageRequest;
        }

        public static ImageOptions CreateImageOptions(this HiXImageRequest hixImageRequest)
        {
            // With no style the request's size is ignored as well. A request with no style and a
            // width and height of 64 yields Dark at 32 by 32, whereas ToImageRequest reads the
            // size whatever the style.
            if (!hixImageRequest.ImageStyle.HasValue)
            {
                return new ImageOptions();
            }

            var imageStyle = hixImageRequest.ImageStyle.ConvertToImageStyle();
            var imageOptions = new ImageOptions(imageStyle);

            // As in ToImageRequest, a size is used only when both height and width are present.
            if (!hixImageRequest.ImageHeight.HasValue)
            {
                return imageOptions;
            }

            if (!hixImageRequest.ImageWidth.HasValue)
            {
                return imageOptions;
            }

            var imageDimensions = new ImageDimensions(hixImageRequest.ImageWidth.Value, hixImageRequest.ImageHeight.Value);
            imageOptions = new ImageOptions(imageStyle, imageDimensions);
            return imageOptions;
        }

        public static HiXImageKey ToHiXImageKey(this ImageKey imageKey)
        {
            if (imageKey == null)
            {
                throw new ArgumentNullException(nameof(imageKey));
            }

            // HiXImageKey takes the library first and the key second, the reverse of ImageKey's
            // constructor.
            return new HiXImageKey(imageKey.LibraryId, imageKey.ImageKeyId);
        }

        public static ImageKey ToImageKey(this HiXImageKey imageKey)
        {
            if (imageKey == null)
            {
                throw new ArgumentNullException(nameof(imageKey));
            }

            // Maps the HiX ImageKey to ImageKeyId; the ImageKey constructor throws if either value
            // is null.
            return new ImageKey(imageKey.ImageKey, imageKey.LibraryId);
        }

        public static ImageValue ToImageValue(this HiXImageValue hixImageValue)
        {
            if (hixImageValue == null)
            {
                throw new ArgumentNullException(nameof(hixImageValue));
            }

            // The key is converted before IsKeyOnly is checked, so a value without a key throws
            // here whether or not it has data. ImageObjectModelField calls this only when Key is
            // set.
            var imageKey = hixImageValue.Key.ToImageKey();
            if (hixImageValue.IsKeyOnly)
            {
                // Key-only values carry no bytes.
                return new ImageValue(imageKey);
            }

            return new ImageValue(imageKey, hixImageValue.Data);
        }

        private static HiXImageStyle ConvertToHiXImageStyle(this ImageStyle imageStyle)
        {
            // Dark is the starting value, so any style not matched below, including undefined enum
            // values, maps to Dark.
            var hixImageStyle = HiXImageStyle.Dark;
            if (imageStyle == ImageStyle.Dark)
            {
                hixImageStyle = HiXImageStyle.Dark;
            }
            else if (imageStyle == ImageStyle.Light)
            {
                hixImageStyle = HiXImageStyle.Light;
            }
            return hixImageStyle;
        }

        private static ImageStyle ConvertToImageStyle(this HiXImageStyle? hixImageStyle)
        {
            // A null style and any unmatched value both give Dark.
            var imageStyle = ImageStyle.Dark;
            if (!hixImageStyle.HasValue)
            {
                return imageStyle;
            }

            if (hixImageStyle.Value == HiXImageStyle.Dark)
            {
                imageStyle = ImageStyle.Dark;
            }
            else if (hixImageStyle.Value == HiXImageStyle.Light)
            {
                imageStyle = ImageStyle.Light;
            }

            return imageStyle;
        }
    }
}
