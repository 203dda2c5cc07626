/*
 * Picks a status image from the application resources for a ThreeStateBoolean. Null gives
 * OpenImageSource, No gives CancelImageSource and Yes gives DoneImageSource; anything that does
 * not parse to one of these gives null.
 */
using System;
using System.Globalization;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Converters
{
    class ThreeStateBooleanToImageConverter : IValueConverter
    {
        ///<inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is parsed from its string form, so the enum itself and its name as a
            // string both work. The parse is case-sensitive, and a null value throws on ToString.
            if (Enum.TryParse<ThreeStateBoolean>(value.ToString(), out ThreeStateBoolean parsedValue))
            {
                switch (parsedValue)
                {
                    case ThreeStateBoolean.Null:
                        return Application.Current.Resources["OpenImageSource"];
                    case ThreeStateBoolean.No:
                        return Application.Current.Resources["CancelImageSource"];
                    case ThreeStateBoolean.Yes:
                        return Application.Current.Resources["DoneImageSource"];
                }
            }
            return null;
        }

        ///<inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion works one way only.
            throw new NotImplementedException();
        }
    }
}
