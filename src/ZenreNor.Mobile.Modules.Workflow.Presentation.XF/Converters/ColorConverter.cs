using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Converters
{
    /// <summary>
    /// Converts any string that is stored in Hex to a <see cref="Color"/>.
    /// </summary>
    public class ColorConverter : IValueConverter
    {
        /// <summary>
        /// Modifies the source data before passing it to the target for display in the UI.
        /// </summary>
        /// <returns>The value to be passed to the target dependency property.</returns>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetType">The <see cref="Type"/> of data expected by the target.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion. Not implemented.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string values become null here and are handled the same as empty text.
            string colorHex = value as string;
            if (string.IsNullOrEmpty(colorHex))
            {
                // Null, empty or non-string input shows black rather than failing, so a missing
                // colour never breaks the binding.
                return Color.Black;
            }

            // Color.FromHex parses the text; whitespace or other malformed text is not handled
            // here and depends on how Xamarin.Forms parses it.
            return Color.FromHex(colorHex);
        }

        /// <summary>
        /// Modifies the target data before passing it to the source object. This method is called only in <see cref="BindingMode.TwoWay" /> bindings.
        /// </summary>
        /// <returns>The value to be passed to the source object.</returns>
        /// <param name="value">The target data being passed to the source.</param>
        /// <param name="targetType">The <see cref="Type"/> of data expected by the source object.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion. Not implemented.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way only; binding it in TwoWay mode throws once the target
            // pushes a value back.
            throw new NotSupportedException();
        }
    }
}
