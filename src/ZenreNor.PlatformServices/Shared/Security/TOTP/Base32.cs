namespace ZenreNor.PlatformServices.Shared.Security.TOTP
{
  using System;

  /// <summary>
  /// Base32 as in RFC 4648 (alphabet A-Z, 2-7), the encoding of authenticator app secrets.
  /// </summary>
  public static class Base32
  {
    private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

    /// <summary>
    /// Decodes Base32 text to bytes. Case, spaces and trailing '=' padding are ignored; other
    /// characters throw a <see cref="FormatException"/>. Bits left over after the last whole byte
    /// are dropped.
    /// </summary>
    public static byte[] ToBytes(string input)
    {
      if (input == null) throw new ArgumentNullException(nameof(input));

      var text = input.Replace(" ", string.Empty).TrimEnd('=').ToUpperInvariant();
      var result = new byte[text.Length * 5 / 8];
      int buffer = 0, bitCount = 0, index = 0;
      foreach (var c in text)
      {
        int value = Alphabet.IndexOf(c);
        if (value < 0) throw new FormatException("Invalid Base32 character '" + c + "'.");

        buffer = (buffer << 5) | value;
        bitCount += 5;
        if (bitCount >= 8)
        {
          bitCount -= 8;
          result[index++] = (byte)(buffer >> bitCount);
          buffer &= (1 << bitCount) - 1;
        }
      }
      return result;
    }
  }
}
