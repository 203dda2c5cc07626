using System.Globalization;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils
{
    /// <summary>
    /// Helpers for typed text.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Replaces a decimal separator that is not the one of the current culture (a comma or a
        /// point) by the one of the current culture, e.g. "1.5" becomes "1,5" in a Dutch culture.
        /// </summary>
        /// <param name="text">The typed number.</param>
        /// <param name="changed">Whether a separator was replaced.</param>
        /// <returns>The number with the separator of the current culture.</returns>
        public static string CoerceNumberDecimalSeparator(this string text, out bool changed)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string otherSeparator = separator == "," ? "." : ",";

            changed = text != null && text.Contains(otherSeparator);

            return changed ? text.Replace(otherSeparator, separator) : text;
        }
    }
}
