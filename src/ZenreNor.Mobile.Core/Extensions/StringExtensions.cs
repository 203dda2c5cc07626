/*
 * Converts between strings and byte arrays as UTF-8 and checks whether a string has the shape of
 * Base64.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace ZenreNor.Mobile.Core.Extensions
{
    internal static class StringExtensions
    {
        /// <summary>
        /// The pattern allows up to two trailing '=' characters, and the empty string also
        /// matches.
        /// </summary>
        private const string Base64Regex = @"^[a-zA-Z0-9\+/]*={0,2}$";

        public static byte[] GetBytes(this string str)
        {
            return Encoding.UTF8.GetBytes(str);
        }

        public static string GetString(this byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Input is trimmed first, and null input throws on Trim. The length must be a multiple of
        /// four, so "QQ==" passes and "QQ=" fails; an empty or all-whitespace string passes.
        /// </summary>
        public static bool IsBase64String(this string encodedString)
        {
            encodedString = encodedString.Trim();
            return encodedString.Length % 4 == 0 && Regex.IsMatch(encodedString, Base64Regex, RegexOptions.None);
        }
    }
}
