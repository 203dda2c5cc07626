using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Converters
{
    /// <summary>
    /// Tells whether a value is set, e.g. to show a view only while its command or text is set.
    /// </summary>
    public class IsNotNullConverter : IValueConverter
    {
        /// <summary>
        /// Gets the shared instance, for use with x:Static in templates.
        /// </summary>
        public static IsNotNullConverter Instance { get; } = new IsNotNullConverter();

        /// <summary>
        /// Returns whether the value is not null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        /// <summary>
        /// Not supported: a value cannot be made from whether it is set.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
