/*
 * Turns a string-typed report type field into its localized label from the Radiology resources.
 * The codes V, R, O, U and A each map to one resource key. Any other code, a null value, a field
 * of another type, or a value that is not an IObjectModelField falls through to the placeholder
 * "---".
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
    internal class RadiologyReportTypeToTextConverter : IValueConverter
    {
        /// <summary>
        /// The service is looked up from the service locator on every access, so each label lookup
        /// resolves it again.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IObjectModelField objectModelField)
            {
                if (objectModelField.FieldType == ExchangeFieldValueType.String)
                {
                    // The as cast gives null for a non-string value, which matches no case and
                    // ends at the placeholder.
                    string currentReport = objectModelField.Value as string;
                    switch (currentReport)
                    {
                        case "V":
                            return ResourceService.GetResource("Radiology", "Report_Label");
                        case "R":
                            return ResourceService.GetResource("Radiology", "Report_Label_Rectification");
                        case "O":
                            return ResourceService.GetResource("Radiology", "Report_Label_Unauthorized");
                        case "U":
                            return ResourceService.GetResource("Radiology", "Report_label_Urgent");
                        case "A":
                            return ResourceService.GetResource("Radiology", "Report_Label_Addendum");
                    }
                }
            }
            return "---";
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
