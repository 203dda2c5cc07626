/*
 * Hides the shared empty-date sentinel from a date picker by turning it into null, and turns null
 * back into that sentinel when the picker writes to the source. Any other value passes through
 * unchanged in both directions. As a markup extension it hands XAML this same instance, so it can
 * be used inline without declaring a resource.
 */
using System;
using System.Globalization;
using ZenreNor.PlatformServices.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Converters
{
    public class EmptyDatePickerDateTimeConverter : IValueConverter, IMarkupExtension
    {
        public virtual object Convert(object value,
                                      Type targetType,
                                      object parameter,
                                      CultureInfo culture)
        {
            if (value is DateTime)
            {
                var date = (DateTime) value;
                return date == SharedConstants.CSDateTime.CSEMPTYDT ? null : (object) date;
            }

            return value;
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        {
            // A real DateTime is unboxed and boxed again, so it returns equal to its input, just
            // as any non-null value does.
            return value == null ? SharedConstants.CSDateTime.CSEMPTYDT :
                value is DateTime ? (DateTime) value : (object) value;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
