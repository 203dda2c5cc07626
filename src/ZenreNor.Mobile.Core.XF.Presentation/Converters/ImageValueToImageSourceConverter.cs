using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Converters
{
    /// <summary>
    /// Converts an image value (<see cref="ImageValue"/> or <see cref="HiXImageValue"/>) to an
    /// <see cref="ImageSource"/>. An image with data is shown from that data; a key-only image is
    /// fetched through the <see cref="IImageService"/> when the image is loaded.
    /// </summary>
    public class ImageValueToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Returns the image source for the image value, or null when there is no image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case ImageValue imageValue when imageValue.Data != null && imageValue.Data.Length > 0:
                    return FromData(imageValue.Data);
                case ImageValue imageValue when imageValue.Key != null:
                    return FromImageService(new HiXImageValue(imageValue.Key.ToHiXImageKey()));
                case HiXImageValue hiXImageValue when hiXImageValue.Data != null && hiXImageValue.Data.Length > 0:
                    return FromData(hiXImageValue.Data);
                case HiXImageValue hiXImageValue when hiXImageValue.Key != null:
                    return FromImageService(hiXImageValue);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Not supported: an image source cannot be converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static ImageSource FromData(byte[] data)
        {
            return ImageSource.FromStream(() => new MemoryStream(data));
        }

        private static ImageSource FromImageService(HiXImageValue keyOnlyImageValue)
        {
            return new StreamImageSource
            {
                Stream = async token =>
                {
                    ImageValue image = await ServiceLocator.Default.GetService<IImageService>().GetImageAsync(keyOnlyImageValue, token);
                    return image?.Data == null ? null : new MemoryStream(image.Data);
                }
            };
        }
    }
}
