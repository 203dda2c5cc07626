using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Writes dates and times in the ISO 8601 form of the json protocol, e.g. 2024-03-01T13:45:10.25+01:00.
	/// </summary>
	internal static class JsonDateTimeUtility
	{
		/// <summary>
		/// Writes the date and time into the buffer from start on: the fraction of seconds is written without trailing zeros, a Utc kind ends with 'Z', a Local kind with the offset of the time zone (the local one when null), unless the offset is skipped.
		/// </summary>
		/// <returns>The position after the last character written.</returns>
		public static int WriteIsoDateTimeString(char[] chars, int start, DateTime value, TimeZoneInfo timeZone, DateTimeKind kind, bool skipDateTimeOffset)
		{
			int pos = start;
			pos = WriteDigits(chars, pos, value.Year, 4);
			chars[pos++] = '-';
			pos = WriteDigits(chars, pos, value.Month, 2);
			chars[pos++] = '-';
			pos = WriteDigits(chars, pos, value.Day, 2);
			chars[pos++] = 'T';
			pos = WriteDigits(chars, pos, value.Hour, 2);
			chars[pos++] = ':';
			pos = WriteDigits(chars, pos, value.Minute, 2);
			chars[pos++] = ':';
			pos = WriteDigits(chars, pos, value.Second, 2);

			int fraction = (int)(value.Ticks % TimeSpan.TicksPerSecond);
			if (fraction != 0)
			{
				int digits = 7;
				while (fraction % 10 == 0)
				{
					fraction /= 10;
					digits--;
				}
				chars[pos++] = '.';
				pos = WriteDigits(chars, pos, fraction, digits);
			}

			if (skipDateTimeOffset)
			{
				return pos;
			}
			if (kind == DateTimeKind.Utc)
			{
				chars[pos++] = 'Z';
				return pos;
			}

			// The value holds the wall-clock time of the time zone, so its kind is not used to find the offset.
			TimeSpan offset = timeZone != null
				? timeZone.GetUtcOffset(DateTime.SpecifyKind(value, DateTimeKind.Unspecified))
				: TimeZoneInfo.Local.GetUtcOffset(DateTime.SpecifyKind(value, DateTimeKind.Local));
			chars[pos++] = offset < TimeSpan.Zero ? '-' : '+';
			offset = offset.Duration();
			pos = WriteDigits(chars, pos, offset.Hours, 2);
			chars[pos++] = ':';
			pos = WriteDigits(chars, pos, offset.Minutes, 2);
			return pos;
		}

		// Writes the number with leading zeros to the given count of digits.
		static int WriteDigits(char[] chars, int pos, int value, int count)
		{
			for (int i = pos + count - 1; i >= pos; i--)
			{
				chars[i] = (char)('0' + value % 10);
				value /= 10;
			}
			return pos + count;
		}
	}
}
