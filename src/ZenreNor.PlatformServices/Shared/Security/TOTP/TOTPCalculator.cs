/*
 * Computes six-digit time-based one-time codes from a secret given as Base32 text or raw bytes, at
 * the current UTC time or a given one. The identity argument is passed along through the overloads
 * but never used in the calculation.
 */
namespace ZenreNor.PlatformServices.Shared.Security.TOTP
{
  using System;
  using System.Security.Cryptography;

  public static class TOTPCalculator
  {
    // TOTP is TimeBasedOneTimePasswordAlgorithm
    public static int Calculate(string identity, string secret)
    {
      return Calculate(identity, Base32.ToBytes(secret));
    }

    public static int Calculate(string identity, string secret, DateTime dateTime)
    {
      return Calculate(identity, Base32.ToBytes(secret), dateTime);
    }

    public static int Calculate(string identity, byte[] secret)
    {
      return Calculate(identity, secret, DateTime.UtcNow);
    }

    public static int Calculate(string identity, byte[] secret, DateTime dateTime)
    {
      // The counter is thirty-second steps since the Unix epoch, e.g. 90 seconds gives step 3; a
      // non-UTC time makes TimestampUtils throw.
      var timeWithoutMiliseconds = TimestampUtils.GetUnixTimestamp(dateTime) / 30;
      var time = BitConverter.GetBytes(Convert.ToInt64(timeWithoutMiliseconds));
      // On little-endian hosts the reversal produces the big-endian 8-byte counter.
      Array.Reverse(time);
      var hmacsha1 = new HMACSHA1(secret);
      byte[] hash = hmacsha1.ComputeHash(time);
      hmacsha1.Dispose();

      // The low four bits of the last byte choose an offset from 0 to 15, so offset+3 stays inside
      // the 20-byte HMAC-SHA1 result.
      int offset = hash[hash.Length - 1] & 0x0F;
      int truncatedHash = (hash[offset] & 0x7F) << 24 |
                          (hash[offset + 1] & 0xFF) << 16 |
                          (hash[offset + 2] & 0xFF) << 8 |
                          (hash[offset + 3] & 0xFF);

      // The result runs from 0 to 999999 with leading zeros dropped, so a code shown as 012345
      // comes back as 12345.
      return truncatedHash % 1000000;
    }
  }
}
