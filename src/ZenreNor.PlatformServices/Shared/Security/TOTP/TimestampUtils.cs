using System;

namespace ZenreNor.PlatformServices.Shared.Security.TOTP
{
    static class TimestampUtils
    {
        public static long GetUnixTimestamp()
        {
            return GetUnixTimestamp(DateTime.UtcNow);
        }

        public static long GetUnixTimestamp(DateTime dateTime)
        {
            // Local and unspecified times are rejected.
            if (dateTime.Kind != DateTimeKind.Utc) throw new ArgumentException("dateTime is not an UTC DateTime");

            // Truncated to whole seconds, so 59.6 s counts as 59 and stays in its step.
            return Convert.ToInt64(Math.Floor((dateTime - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds));
        }
    }

}
