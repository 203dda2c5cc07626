/*
 * Maps a bound string to one of three configurable texts: IfNull for null, IfEmpty for an empty
 * string, IfNotEmpty otherwise. Any other value type throws, and converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Document.Presentation.XF.Converters
{
    public class ObjectModelFieldToStringConverter : IValueConverter
    {
        public string IfNull { get; set; }
        public string IfEmpty { get; set; }
        public string IfNotEmpty { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A whitespace-only string such as " " is not empty here, so it yields IfNotEmpty.
            if (value is string stringValue)
                return (string.IsNullOrEmpty(stringValue)) ? IfEmpty : IfNotEmpty;
            else if (value == null)
                return IfNull;
            throw new ArgumentException("Not a string value", nameof(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
