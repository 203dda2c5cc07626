using ZenreNor.Mobile.Core.Services.Interface;
using static ZenreNor.PlatformServices.Shared.SharedConstants;
using System;
using CoreStrings = ZenreNor.Mobile.Core.Resources.Strings;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Represents the static helper class DateTimeUtil,
    /// which contains methods and helper functions for formatting and displaying dates and times.
    /// These may include converting to formatted date strings, calculating elapsed time, or localizing date and time representations.
    /// </summary>
    public static class DateTimeUtil
    {
        /// <summary>
        /// Must match the group name registered in CoreModule, or every lookup below misses its
        /// text.
        /// </summary>
        private const string CoreApplicationGroup = "CoreApplication";

        /// <summary>
        /// Gets the time in the long notification format.
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <returns></returns>
        public static string TimeAgo(DateTime? utcDateTime)
        {
            var latestTimeSync = ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, "LastRefreshed");

            // Null yields an empty string, not the JustNow text.
            if (!utcDateTime.HasValue)
            {
                return string.Empty;
            }

            // The LastRefreshed text and the age are joined with no separator, so any spacing has
            // to come from the resource.
            return latestTimeSync + CalculateAge(utcDateTime.Value);
        }

        /// <summary>
        /// Gets the time in a shortened format.
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <returns></returns>
        public static string TimeAgoShort(DateTime? utcDateTime)
        {
            if (!utcDateTime.HasValue)
            {
                return string.Empty;
            }

            // Short notation only changes the minute and second words; larger units read the same
            // as in TimeAgo.
            return CalculateAge(utcDateTime.Value, true);
        }

        private static string CalculateAge(DateTime dateTime, bool useShortNotation = false)
        {
            var ago = ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, "Ago");
            // The input is compared with UtcNow, so it must be UTC. A future time gives a negative
            // span, every check below fails and the result is JustNow.
            var timeSpan = DateTime.UtcNow - dateTime;

            if (timeSpan.Days > 0)
            {
                // Once the span covers a full day, age is counted from midnight of that day, so
                // calendar days count. E.g. now 10:00 on the 3rd, time 20:00 on the 1st: raw span
                // 1 day 14 h, from midnight 2 days 10 h, shown as 2 days.
                timeSpan = DateTime.UtcNow - dateTime.Date;
            }

            // Years are 365-day blocks: 365 days falls through to months (365 / 30 = 12 months),
            // 366 gives 1 year, 730 gives 1, 731 gives 2.
            if (timeSpan.Days > 365)
            {
                var years = timeSpan.Days / 365;
                return $"{years} {ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, years == 1 ? "Year" : "Years")} {ago}";
            }

            // Months are 30-day blocks: 30 days shows as 30 days, 31 gives 1 month, 61 gives 2.
            if (timeSpan.Days > 30)
            {
                var months = timeSpan.Days / 30;

                return
                    $"{months} {ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, months == 1 ? "Month" : "Months")} {ago}";
            }

            if (timeSpan.Days > 0)
            {
                return
                    $"{timeSpan.Days} {ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, (timeSpan.Days == 1 ? "Day" : "Days"))} {ago}";
            }

            // Only reached when Days is 0, so Hours is the whole span in hours.
            if (timeSpan.Hours > 0)
            {
                return
                    $"{timeSpan.Hours} {ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, timeSpan.Hours == 1 ? "Hour" : "Hours")} {ago}";
            }

            if (timeSpan.Minutes > 0)
            {
                var resourceToUse = timeSpan.Minutes == 1 ? "Minute" : "Minutes";
                // In short notation the same short key is used for one and for many.
                resourceToUse = useShortNotation ? "MinuteShort" : resourceToUse;
                return
                    $"{timeSpan.Minutes} {ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, resourceToUse)} {ago}";
            }

            // The result of timeSpan.Seconds is the actual amount of seconds, while the result of timeSpan.TotalSeconds is the amount of seconds the timespan represents in total.
            // E.g. if the timeframe was 1 minute and 15 seconds then the timeSpan.Minutes results in 1, the timeSpan.TotalSeconds results in 75, and the timeSpan.Seconds results in 15.
            if (timeSpan.Seconds > 5)
            {
                var resourceToUse = timeSpan.Seconds == 1 ? "Second" : "Seconds";
                resourceToUse = useShortNotation ? "SecShort" : resourceToUse;

                return
                    $"{timeSpan.Seconds} {ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, resourceToUse)} {ago}";
            }

            // Spans of five seconds or less, and negative spans, land here; a missing resource
            // yields an empty string.
            return ServiceLocator.Default.GetService<IResourceService>()
                                 .GetResource(CoreApplicationGroup, "JustNow") ?? "";
        }

        /// <summary>
        /// Gets the time in a default format.
        /// </summary>
        public static string DefaultFormat(this DateTime dateTime, bool includeTime = false, bool includeSecondsWithTime = false)
        {
            // Compares calendar dates only, against today's UTC date: -1 is tomorrow, 0 today, 1
            // yesterday, and time of day plays no part.
            var relativeDateTimeSpan = DateTime.UtcNow.Date.Subtract(dateTime.Date);
            var timeString = includeTime ? " " + TimeOnly(dateTime, includeSecondsWithTime) : string.Empty;

            if (relativeDateTimeSpan.Days == -1)
            {
                return ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, "Tomorrow") + timeString;
            }

            if (relativeDateTimeSpan.Days == 0)
            {
                return ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, "Today") + timeString;
            }

            if (relativeDateTimeSpan.Days == 1)
            {
                return ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, "Yesterday") + timeString;
            }

            // Other dates in the current year use the DateDefaultFormat pattern; other years fall
            // through to the full format.
            if (DateTime.UtcNow.Year == dateTime.Year)
            {
                return dateTime.ToString(ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, "DateDefaultFormat")) + timeString;
            }

            return FullDate(dateTime, includeTime);
        }

        /// <summary>
        /// Display a date in a user friendly date wise manner.
        /// </summary>
        public static string DefaultDateFormat(this DateTime? dateTime)
        {
            // Null shows the NoDateSelected text instead of an empty string.
            if (dateTime.HasValue)
            {
                var today = DateTime.UtcNow.Date;

                if (dateTime.Value.Date == today.AddDays(1))
                {
                    return ServiceLocator.Default.GetService<IResourceService>()
                                         .GetResource(CoreApplicationGroup, "Tomorrow");
                }

                if (dateTime.Value.Date == today)
                {
                    return ServiceLocator.Default.GetService<IResourceService>()
                                         .GetResource(CoreApplicationGroup, "Today");
                }

                if (dateTime.Value.Date == today.AddDays(-1))
                {
                    return ServiceLocator.Default.GetService<IResourceService>()
                                         .GetResource(CoreApplicationGroup, "Yesterday");
                }

                // Other dates use the current culture's short date pattern, not a resource
                // pattern.
                return dateTime.Value.Date.ToShortDateString();
            }

            return ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, "NoDateSelected");
        }

        /// <summary>
        /// Gets the date (and optionally time) in a long format.
        /// </summary>
        public static string FullDate(this DateTime dateTime, bool includeTime = false, bool includeSecondsWithTime = false)
        {
            var timeString = includeTime ? " " + dateTime.TimeOnly(includeSecondsWithTime) : string.Empty;

            return dateTime.ToString(ServiceLocator.Default.GetService<IResourceService>().GetResource(CoreApplicationGroup, "DateFullFormat")) + timeString;
        }

        /// <summary>
        /// Gets the time in 'HH:MM' or 'hh:mm:ss tt' format.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includeSeconds"></param>
        /// <returns></returns>
        public static string TimeOnly(this DateTime dateTime, bool includeSeconds = false)
        {
            // The pattern comes from resources, so the clock style follows the resource culture.
            return dateTime.ToString(
                ServiceLocator.Default.GetService<IResourceService>()
                              .GetResource(CoreApplicationGroup, includeSeconds ? "TimeFormatWithSeconds" : "TimeFormat"));
        }

        /// <summary>
        /// Formats the date using the selected <see cref="DateDisplayFormat"/>.
        /// </summary>
        public static string FormatDate(DateTime dateTime, DateDisplayFormat format)
        {
            switch (format)
            {
                case DateDisplayFormat.Default:
                case DateDisplayFormat.RelativeDate:
                case DateDisplayFormat.Date:
                    return DefaultFormat(dateTime);
                case DateDisplayFormat.DefaultWithTime:
                    return DefaultFormat(dateTime, true);
                case DateDisplayFormat.DefaultWithTimeIncludingSeconds:
                    return DefaultFormat(dateTime, true, true);
                case DateDisplayFormat.Full:
                    return FullDate(dateTime);
                case DateDisplayFormat.FullWithTime:
                    return FullDate(dateTime, true);
                case DateDisplayFormat.FullWithTimeIncludingSeconds:
                    return FullDate(dateTime, true, true);
                case DateDisplayFormat.TimeOnly:
                    return TimeOnly(dateTime);
                case DateDisplayFormat.TimeOnlyIncludingSeconds:
                    return TimeOnly(dateTime, true);
                default:
                    // Any value not listed, such as an unnamed cast integer, throws.
                    throw new InvalidOperationException("Can not convert to " + format.ToString());
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DateTime"/> equals
        ///     <see cref="CSDateTime.CSEMPTYDT"/>
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static bool IsEmptyDelphiDateTime(this DateTime dateTime)
        {
            // Exact equality, so the time part must match the sentinel too.
            return dateTime == CSDateTime.CSEMPTYDT;
        }

        /// <summary>
        /// Counterpart of IsEmptyDelphiDateTime that compares with CSDateTime.CSEMPTYDATE instead.
        /// </summary>
        public static bool IsEmptyDelphiDate(this DateTime dateTime)
        {
            return dateTime == CSDateTime.CSEMPTYDATE;
        }
    }
}
