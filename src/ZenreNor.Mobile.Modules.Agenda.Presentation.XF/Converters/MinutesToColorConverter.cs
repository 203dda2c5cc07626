/*
 * Picks a label colour from the application resources. Text that parses as a negative number of
 * minutes gets the error foreground colour. Anything else, including null, non-string or
 * unparsable values, gets the normal label colour.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Converters
{
    internal class MinutesToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The default colour is looked up first so that every early return yields it. The cast
            // requires the resource to hold a Color.
            var colors = (Color) Application.Current.Resources["LabelForegroundBrush"];
            var sValue = value as string;
            if (sValue == null)
            {
                return colors;
            }

            double leftMinutes;
            // This overload parses with the current culture, not the culture argument.
            if (!Double.TryParse(sValue, out leftMinutes))
            {
                return colors;
            }

            // For example "-5" gives the error colour, while "0" and "12" keep the normal one.
            if (leftMinutes < 0)
            {
                colors = (Color) Application.Current.Resources["LabelErrorMessageForegroundBrush"];
            }

            return colors;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
