/*
 * Lets a time picker edit the time-of-day part of a DateTime source, with the shared empty
 * sentinel shown as null. On the way back, null becomes the sentinel and a TimeSpan is added to
 * the sentinel's date. The source date is therefore not kept: a stored date at 09:00 that is
 * edited to 14:30 comes back as the sentinel date plus 14:30.
 */
using System;
using System.Globalization;
using ZenreNor.PlatformServices.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Converters
{
    public class EmptyTimePickerDateTimeConverter : IValueConverter, IMarkupExtension
    {
        public virtual object Convert(object value,
                                      Type targetType,
                                      object parameter,
                                      CultureInfo culture)
        {
            if (value is DateTime)
            {
                var date = (DateTime) value;
                // Only the TimeOfDay is passed on, so the date part is dropped from the picker's
                // value.
                return date == SharedConstants.CSDateTime.CSEMPTYDT ?
                    null : (object) date.TimeOfDay;
            }

            // A TimeSpan source, or any other value, reaches the picker unchanged.
            return value is TimeSpan ? (TimeSpan) value : (object) value;
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        {
            // Values that are neither null nor TimeSpan are returned as they are, and no DateTime
            // is built from them.
            return value == null
                ? SharedConstants.CSDateTime.CSEMPTYDT
                : value is TimeSpan ?
                    SharedConstants.CSDateTime.CSEMPTYDT.Add((TimeSpan) value) : (object) value;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
