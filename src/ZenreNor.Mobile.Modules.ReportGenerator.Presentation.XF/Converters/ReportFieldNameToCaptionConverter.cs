/*
 * Turns a report field name into its caption by looking it up in the Dictionary<string, string>
 * passed as the converter parameter. A name that is not in the dictionary, or a parameter that is
 * not such a dictionary, gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Presentation.XF.Converters
{
    internal class ReportFieldNameToCaptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter is Dictionary<string, string> results)
            {
                return results.TryGetValue(value as string, out string result) ? result : "";
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
