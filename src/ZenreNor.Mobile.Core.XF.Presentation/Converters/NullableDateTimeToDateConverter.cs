using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Converters
{
    /// <summary>
    /// Converts between a nullable date (e.g. <c>DateView.Date</c>) and the date of a date picker,
    /// which cannot be empty: null shows as today.
    /// </summary>
    public class NullableDateTimeToDateConverter : IValueConverter
    {
        /// <summary>
        /// Returns the date, or today when there is none.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime dateTime ? dateTime : DateTime.Today;
        }

        /// <summary>
        /// Returns the picked date as a nullable date.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime dateTime ? (DateTime?)dateTime : null;
        }
    }
}
