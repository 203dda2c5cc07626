using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Converters
{
    /// <summary>
    /// Converts a boolean to the "TrueImageSource" or "FalseImageSource" image of the application
    /// resources; a value that is not a boolean gives no image.
    /// </summary>
    public class BooleanToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Returns the image for the boolean value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool b))
            {
                return null;
            }

            return (FileImageSource)(OnPlatform<FileImageSource>)Xamarin.Forms.Application.Current.Resources[b ? "TrueImageSource" : "FalseImageSource"];
        }

        /// <summary>
        /// Not supported: an image cannot be converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
