/*
 * Returns the report text carried by a String or Memo field for display. When that text is null,
 * empty or whitespace only, the localized NoReportFound resource is substituted instead. Any other
 * field type, or a value that is not an IObjectModelField, converts to null.
 */
using System;
using System.Globalization;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Radiology.Presentation.XF.Converters
{
    /// <summary>
    /// Converter that converts a plain string to a presentation appropriate string.
    /// This way we can change the text content on view layer when needs.
    /// </summary>
    /// <seealso cref="Xamarin.Forms.IValueConverter" />
    public class RadiologyTextToDisplayTextConverter : IValueConverter
    {
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IObjectModelField objectModelField)
            {
                if (objectModelField.FieldType == ExchangeFieldValueType.String)
                {
                    // Value must hold a string or null for this direct cast to succeed.
                    string report = (string) objectModelField.Value;

                    // Whitespace-only text counts as missing, so a report of "  " shows the
                    // NoReportFound text instead of blanks.
                    if (string.IsNullOrWhiteSpace(report))
                    {
                        return ResourceService.GetResource("Radiology", "NoReportFound");
                    }

                    return report;
                }
                // Memo fields follow the same rule as String fields.
                if (objectModelField.FieldType == ExchangeFieldValueType.Memo)
                {
                    string result = (string) objectModelField.Value;
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        return ResourceService.GetResource("Radiology", "NoReportFound");
                    }

                    return result;
                }
                // Other field types bind to null rather than to the placeholder text.
                return null;
            }
            return null;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
