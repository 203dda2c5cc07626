/*
 * Returns true only when the bound value is an enumerable with at least one item, the opposite of
 * CollectionCountToVisibilityConverter. Null or a non-collection gives false.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Converters
{
    public class InvertedCollectionCountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IEnumerable collection = value as IEnumerable;
            // The && stops before Cast when value is not an enumerable, so collection is never
            // used while it is null.
            return value is IEnumerable && collection.Cast<object>().Any();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
