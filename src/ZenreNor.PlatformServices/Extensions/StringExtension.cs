using System;

namespace ZenreNor.PlatformServices.Extensions
{
  /// <summary>
  /// Provides extended methods for string
  /// </summary>
  public static class StringExtension
  {
    /// <summary>
    /// This method validates that the string value is not null or empty.
    /// Otherwise <see cref="ArgumentException"/> is thrown.
    /// </summary>
    /// <param name="value">The value to be checked.</param>
    /// <returns>Value if not null or empty.</returns>
    /// <exception cref="ArgumentException">The string value is null or empty.</exception>
    public static string ValidateNotNullOrEmpty(this string value)
    {
      // Whitespace-only strings pass this check. Only null and a zero-length string are rejected.
      if (string.IsNullOrEmpty(value))
      {
        throw new ArgumentException("String validation failed. String is null or empty.");
      }

      return value;
    }

    /// <summary>
    /// This method validates that the string value is not null or empty.
    /// Otherwise <see cref="ArgumentException"/> is thrown using the provided
    /// message in <paramref name="isNullMessage"/>.
    /// </summary>
    /// <param name="value">The value to be checked.</param>
    /// <param name="isNullMessage">The message to show when string is null or empty.</param>
    /// <returns>Value if not null or empty.</returns>
    /// <exception cref="ArgumentException">The string value is null or empty.</exception>
    public static string ValidateNotNullOrEmpty(this string value, string isNullMessage)
    {
      if (string.IsNullOrEmpty(value))
      {
        // A null message falls back to an empty one, so the check itself never throws for a
        // missing message.
        throw new ArgumentException(isNullMessage ?? string.Empty);
      }

      return value;
    }

    /// <summary>
    /// This method converts the value to a string value using if value is null then empty string will be returned.
    /// If not null, <code>ToString()</code> is used.
    /// </summary>
    /// <typeparam name="T">Implicit.</typeparam>
    /// <param name="value">value to be converted.</param>
    /// <returns>string value.</returns>
    public static string ToStringSafe<T>(this T value) where T : class
    {
      // Restricted to reference types so that the null comparison is meaningful. A ToString
      // override that returns null still passes its null through.
      return value == null ? string.Empty : value.ToString();
    }
  }
}
