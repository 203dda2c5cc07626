using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils
{
    /// <summary>
    /// Helpers for typed text, file names and HTTP header values.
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

        /// <summary>
        /// Reads a Content-Disposition header, e.g. <c>attachment; filename="report.pdf"</c>: the disposition type and
        /// the file name, taken from <c>filename*</c> (RFC 5987, percent-encoded) before <c>filename</c>.
        /// </summary>
        /// <param name="header">The header value, or null.</param>
        /// <returns>The type and the file name; each null when the header lacks it.</returns>
        public static (string, string) ParseContentDispositionHeader(this string header)
        {
            if (string.IsNullOrWhiteSpace(header))
            {
                return (null, null);
            }

            string[] parts = header.Split(';').Select(part => part.Trim()).ToArray();
            string type = parts[0].Contains("=") ? null : parts[0].ToLowerInvariant();
            string fileName = null;
            string extendedFileName = null;

            foreach (string part in parts)
            {
                int equals = part.IndexOf('=');
                if (equals < 0)
                {
                    continue;
                }

                string name = part.Substring(0, equals).Trim().ToLowerInvariant();
                string value = part.Substring(equals + 1).Trim().Trim('"');
                if (name == "filename")
                {
                    fileName = value;
                }
                else if (name == "filename*")
                {
                    // charset'language'percent-encoded-name
                    int quote = value.LastIndexOf('\'');
                    extendedFileName = Uri.UnescapeDataString(quote < 0 ? value : value.Substring(quote + 1));
                }
            }

            return (type, string.IsNullOrEmpty(extendedFileName) ? fileName : extendedFileName);
        }

        /// <summary>
        /// Makes a name fit for the file system: path separators and other characters a file name may not hold
        /// become underscores, e.g. "a/b:c.pdf" becomes "a_b_c.pdf".
        /// </summary>
        /// <param name="fileName">The name.</param>
        /// <returns>The safe name.</returns>
        public static string ToSafeFileName(this string fileName)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' }).ToArray();

            return new string(fileName.Select(c => invalid.Contains(c) ? '_' : c).ToArray()).Trim();
        }

        /// <summary>
        /// Reads a Content-Type header, e.g. <c>text/html; charset=utf-8</c>: the mime type, the charset and whether
        /// the mime type is a valid type/subtype pair.
        /// </summary>
        /// <param name="contentType">The header value, or null.</param>
        /// <returns>The mime type (lower case), the charset (or null) and its validity.</returns>
        public static (string, string, bool) GetMimeType(this string contentType)
        {
            if (string.IsNullOrWhiteSpace(contentType))
            {
                return (null, null, false);
            }

            string[] parts = contentType.Split(';').Select(part => part.Trim()).ToArray();
            string mimeType = parts[0].ToLowerInvariant();
            string charset = parts.Skip(1)
                .Where(part => part.StartsWith("charset=", StringComparison.OrdinalIgnoreCase))
                .Select(part => part.Substring("charset=".Length).Trim('"'))
                .FirstOrDefault();
            string[] typeAndSubtype = mimeType.Split('/');
            bool valid = typeAndSubtype.Length == 2 && typeAndSubtype.All(token => token.Length > 0 && !token.Any(char.IsWhiteSpace));

            return (mimeType, charset, valid);
        }
    }
}
