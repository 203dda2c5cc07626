using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Converters
{
    /// <summary>
    /// Negates a boolean, in both directions; e.g. binds IsEnabled to IsReadOnly.
    /// </summary>
    public class BooleanNegationConverter : IValueConverter
    {
        /// <summary>
        /// Returns the negation of the boolean value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        /// <summary>
        /// Returns the negation of the boolean value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
