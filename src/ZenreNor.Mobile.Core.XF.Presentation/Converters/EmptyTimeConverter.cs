using System;
using System.Globalization;
using ZenreNor.PlatformServices.Shared;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Converters
{
    /// <summary>
    /// Converts the value of a time field to the nullable time of an empty time picker: the empty
    /// date sentinel, an empty string and null give null. Back, a time becomes that time on the
    /// base date of time fields, and null the empty date sentinel.
    /// </summary>
    public class EmptyTimeConverter : IValueConverter
    {
        /// <summary>
        /// Converts a field value (date and time, time or text) to a nullable time.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TimeSpan timeSpan:
                    return timeSpan;
                case DateTime dateTime:
                    return dateTime == SharedConstants.CSDateTime.CSEMPTYDT ? null : (TimeSpan?)dateTime.TimeOfDay;
                case string text:
                    return TimeSpan.TryParse(text, culture, out var parsed) ? parsed : (TimeSpan?)null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Converts a nullable time back to a field value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is TimeSpan timeSpan ? DateTime.FromOADate(0).Add(timeSpan) : SharedConstants.CSDateTime.CSEMPTYDT;
        }
    }
}
