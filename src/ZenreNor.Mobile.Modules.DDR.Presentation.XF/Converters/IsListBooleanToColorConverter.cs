/*
 * Maps a boolean to one of two colors from the application resources: true gives
 * BaseHeaderBackgroundBrush and false gives BaseBackgroundBrush.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Converters
{
    internal class IsListBooleanToColorConverter : IValueConverter
    {
        ///<inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so a null or non-boolean input throws instead of
            // falling back to a default.
            if ((bool)value)
            {
                return (Color)Application.Current.Resources["BaseHeaderBackgroundBrush"];
            }
            return (Color)Application.Current.Resources["BaseBackgroundBrush"];
        }

        ///<inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion works one way only.
            throw new NotImplementedException();
        }
    }
}
