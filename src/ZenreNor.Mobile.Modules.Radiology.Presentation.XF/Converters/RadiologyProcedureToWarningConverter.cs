/*
 * Builds a multi-line warning from the report type codes found in an array of ObjectModel items.
 * Each distinct value of the Type field goes through a switch, and its localized Radiology
 * resource text is appended with a trailing newline. Anything other than an ObjectModel array
 * yields an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Radiology.Presentation.XF.Converters
{
    /// <summary>
    /// Converter that converts a ObjectModel[] to a string that will be used to display in a warning
    /// </summary>
    /// <seealso cref="Xamarin.Forms.IValueConverter" />
    internal class RadiologyProcedureToWarningConverter : IValueConverter
    {
        /// <summary>
        /// The service is resolved through the service locator on each access and is not cached.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string warningText = "";
            if (value is ObjectModel[] models)
            {
                // Distinct keeps a type shared by several models to a single line: types A, U, A
                // add the addenda text and the urgent text once each.
                foreach (string fieldValueType in models.Select(x => x["Type"].Value).Distinct())
                {
                    // Codes outside these four cases add no text, so the result can stay empty
                    // even for a non-empty array.
                    switch (fieldValueType)
                    {
                        case "A":
                            warningText += ResourceService.GetResource("Radiology", "ReportWarning_Addenda") + "\n";
                            break;
                        case "R":
                            warningText += ResourceService.GetResource("Radiology", "ReportWarning_Rectification") + "\n";
                            break;
                        case "O":
                            warningText += ResourceService.GetResource("Radiology", "ReportWarning_Unautorized") + "\n";
                            break;
                        case "U":
                            warningText += ResourceService.GetResource("Radiology", "ReportWarning_Urgent") + "\n";
                            break;
                    }
                }
            }
            return warningText;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
