/*
 * Drops the seconds and sub-second part of a TimeSpan, keeping days, hours and minutes.
 */
using System;

namespace ZenreNor.Mobile.Modules.Agenda.Extensions
{
    internal static class TimeSpanExtensions
    {
        internal static TimeSpan TruncateSeconds(this TimeSpan timespan)
        {
            return new TimeSpan(timespan.Days, timespan.Hours, timespan.Minutes, 0);
        }
    }
}
