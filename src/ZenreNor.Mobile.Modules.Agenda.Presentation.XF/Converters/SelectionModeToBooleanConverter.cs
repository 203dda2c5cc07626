/*
 * Maps a CollectionViewSelectionMode to true only for Multiple and to false for every other mode.
 * Converting back throws.
 */
using System;
using System.Globalization;
using ZenreNor.Mobile.Core.Enums;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Converters
{
    public class SelectionModeToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws for a null value.
            var selectionMode = (CollectionViewSelectionMode) value;
            return selectionMode == CollectionViewSelectionMode.Multiple;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
