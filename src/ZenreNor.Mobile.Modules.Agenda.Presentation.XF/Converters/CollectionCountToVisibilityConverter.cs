/*
 * Converts a bound value to true when it is not an enumerable or has no items, and to false
 * otherwise. Converting back is not supported.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Converters
{
    public class CollectionCountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IEnumerable collection = value as IEnumerable;
            // Null is not an IEnumerable, so it yields true. Any() stops at the first item, so
            // long sequences are not fully enumerated.
            return value is IEnumerable == false || !collection.Cast<object>().Any();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
