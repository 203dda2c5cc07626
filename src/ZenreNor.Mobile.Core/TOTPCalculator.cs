using System;
using System.Security.Cryptography;
using ZenreNor.PlatformServices.Shared.Security.TOTP;

namespace ZenreNor.Mobile.Core
{
	/// <summary>
	/// Computes TOTP values as specified by RFC 6238.
	/// </summary>
	public static class TOTPCalculator
	{

		/// <summary>
		/// Compute a TOTP value as specified by RFC 6238.
		/// The 'secret' is given Base32 encoded. This is what is used by 'Google Authenticator'.
		/// </summary>
		/// <param name="secret">secret to be used.</param>
		/// <returns>TOTP value.</returns>
		public static int Calculate(string secret)
		{
			// The secret is Base32 text and is decoded to raw key bytes first.
			return Calculate(Base32.ToBytes(secret));
		}

		public static int Calculate(string secret, DateTime dateTime)
		{
			return Calculate(Base32.ToBytes(secret), dateTime);
		}

		public static int Calculate(byte[] secret)
		{
			// Get current UTS
			return Calculate(secret, DateTime.UtcNow);
		}

		public static int Calculate(byte[] secret, DateTime dateTime)
		{
			// Get current time in UnixTimestamp format
			long unixtime = TOTPCalculator.GetUnixTimestamp(dateTime);

			// Step is usually 30sec
			const int Step = 30;

			// Counter is whole 30-second steps since the epoch, e.g. unixtime 59 gives 1 and 60
			// gives 2.
			byte[] currentTime = BitConverter.GetBytes(Convert.ToInt64(unixtime / Step));
			// depending on CPU endinaness, numbers comes wrong way
			Array.Reverse(currentTime);

			// hmac a time with secret and get 20 bytes of hmac back
			HMACSHA1 hmac = new HMACSHA1(secret);
			// SHA-1 yields 20 bytes, so offset+3 is at most 18 and stays in range.
			byte[] hmac_result = hmac.ComputeHash(currentTime);
			hmac.Dispose();

			// Create 6 digit from hmac value
			int offset = hmac_result[hmac_result.Length - 1] & 0xf;    //  mod 16 or & 0xf (last 4 bits)

			// The top bit is masked so the value is a non-negative 31-bit int before the mod.
			UInt32 result = (uint)((hmac_result[offset] & 0x7f) << 24 |  // (first 7 bits of int)
								   (hmac_result[offset + 1] & 0xff) << 16 |
								   (hmac_result[offset + 2] & 0xff) << 8 |
								   (hmac_result[offset + 3] & 0xff)) % 1000000;   // 6 digits

			// Result is 6 digit int with leading zeros if necessary
			return (int)result;
		}

		public static long GetUnixTimestamp()
		{
			return GetUnixTimestamp(DateTime.UtcNow);
		}

		public static long GetUnixTimestamp(DateTime dateTime)
		{
			// Callers must pass UTC; local or unspecified kinds are rejected.
			if (dateTime.Kind != DateTimeKind.Utc)
			{
				throw new ArgumentException("dateTime is not an UTC DateTime");
			}

			// Truncated to whole seconds, so 59.6 s counts as 59 and stays in its step.
			return Convert.ToInt64(Math.Floor((dateTime - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds));
		}
	}
}
