using System;
using System.Globalization;
using ZenreNor.PlatformServices.Shared;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Converters
{
    /// <summary>
    /// Converts the value of a date field to the nullable date of an empty date picker: the empty
    /// date sentinels, an empty string and null give null. Back, null gives the empty date sentinel.
    /// </summary>
    public class EmptyDateConverter : IValueConverter
    {
        /// <summary>
        /// Converts a field value (date or text) to a nullable date.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DateTime dateTime:
                    return dateTime == SharedConstants.CSDateTime.CSEMPTYDT || dateTime == SharedConstants.CSDateTime.CSEMPTYDATE
                        ? null
                        : (DateTime?)dateTime;
                case string text:
                    return DateTime.TryParse(text, culture, DateTimeStyles.None, out var parsed) ? parsed : (DateTime?)null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Converts a nullable date back to a field value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime dateTime ? dateTime : SharedConstants.CSDateTime.CSEMPTYDT;
        }
    }
}
