/*
 * Shortens a bound string to its first characters. The count is taken from the converter parameter
 * and falls back to 2 when the parameter is missing or not a whole number. Null or non-string
 * values become an empty string.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Converters
{
    internal class SubstringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var sValue = value as string;
            if (sValue == null)
            {
                return string.Empty;
            }

            int parameterLength;
            // The parameter is cast to string first, so a non-string parameter object throws. A
            // null parameter makes TryParse fail and gives 2.
            if (!int.TryParse((string) parameter, out parameterLength))
            {
                parameterLength = 2;
            }

            // Strings shorter than the count are returned whole, because Substring would throw.
            // For example "A" with count 2 stays "A", while "Maria" becomes "Ma".
            if (sValue.Length < parameterLength)
            {
                return value;
            }

            return sValue.Substring(0, parameterLength);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
