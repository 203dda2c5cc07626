#pragma warning disable CA2249 // Consider using 'string.Contains' instead of 'string.IndexOf', irrelevant for readability

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    /// <summary>
    /// Contains some extra useful features not found in <see cref="string"/>.
    /// </summary>
    public static class StringUtilities
    {
        /// <summary>
        /// Indicates whether a specified string is null, empty or consists only of white-space and NUL characters.
        /// </summary>
        /// <param name="s">The string to test.</param>
        /// <returns>true if the value parameter is null or an empty string (""); or if value consists only of white-space and NUL characters, otherwise false.</returns>
        public static bool IsNullOrEmptyOrWhitespaceOrNullBytes(string s)
        {
            // Null and "" return true before the loop, which would otherwise be skipped.
            if (string.IsNullOrEmpty(s))
            {
                return true;
            }

            foreach (char c in s)
            {
                // One character that is neither white-space nor '\0' ends the scan with false;
                // otherwise every character is checked.
                if (!(char.IsWhiteSpace(c) || c == '\0'))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
