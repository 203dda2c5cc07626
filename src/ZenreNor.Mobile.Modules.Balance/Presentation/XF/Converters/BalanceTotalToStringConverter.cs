using ZenreNor.Mobile.Modules.Balance.Resources;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Balance.Presentation.XF.Converters
{
    /// <summary>
    /// Turns a fluid balance summary into text: a numeric total gets its unit, a message text is
    /// shown as it is.
    /// </summary>
    public class BalanceTotalToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts the summary (a total or a message) into the text shown.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value is string)
            {
                return value;
            }

            return string.Format(culture, Strings.TotalValue, value);
        }

        /// <summary>
        /// Not supported: the text is only shown.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
