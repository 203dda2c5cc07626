using System;

namespace ZenreNor.Mobile.Modules.Consult.Extensions
{
    /// <summary>
    /// Extensionclass for RTF
    /// </summary>
    public static class RtfExtensions
    {
        /// <summary>
        /// Checks if string is a RTF string
        /// </summary>
        /// <param name="stream">string to be checked</param>
        internal static bool IsRtfStream(this string stream)
        {
            // Checks the fixed prefix only; a null string throws, and leading whitespace makes the
            // result false.
            return stream.StartsWith("{\\rtf", StringComparison.InvariantCulture);
        }
    }
}
