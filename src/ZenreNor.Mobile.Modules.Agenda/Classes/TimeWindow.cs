using System;
using ZenreNor.Mobile.Modules.Agenda.Constants;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// A span of time around a moment: the homecare screens show and fetch the appointments and activities
    /// that fall within it.
    /// </summary>
    public class TimeWindow
    {
        /// <summary>
        /// The window around <paramref name="dateTime"/>: from <see cref="TimeWindowConstants.TimeWindowMinimum"/>
        /// to <see cref="TimeWindowConstants.TimeWindowMaximum"/> hours from it, so a window around the current
        /// time may reach into yesterday or tomorrow, never further.
        /// </summary>
        public TimeWindow(DateTime dateTime)
            : this(dateTime, dateTime.AddHours(TimeWindowConstants.TimeWindowMinimum), dateTime.AddHours(TimeWindowConstants.TimeWindowMaximum))
        {
        }

        /// <summary>
        /// A window from <paramref name="startDateTime"/> to <paramref name="endDateTime"/> for the day or moment <paramref name="dateTime"/>.
        /// </summary>
        public TimeWindow(DateTime dateTime, DateTime startDateTime, DateTime endDateTime)
        {
            DateTime = dateTime;
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
        }

        /// <summary>
        /// The moment (or day) the window was made for.
        /// </summary>
        public DateTime DateTime { get; }

        /// <summary>
        /// The start of the window.
        /// </summary>
        public DateTime StartDateTime { get; }

        /// <summary>
        /// The end of the window.
        /// </summary>
        public DateTime EndDateTime { get; }

        /// <summary>
        /// True when the window holds no time: its end is not after its start.
        /// </summary>
        public bool IsEmpty => EndDateTime <= StartDateTime;

        /// <summary>
        /// The window that covers both this window and <paramref name="other"/>: the earliest start and the latest end,
        /// for this window's moment.
        /// </summary>
        public TimeWindow CombineLargestWindow(TimeWindow other)
        {
            return new TimeWindow(
                DateTime,
                other.StartDateTime < StartDateTime ? other.StartDateTime : StartDateTime,
                other.EndDateTime > EndDateTime ? other.EndDateTime : EndDateTime);
        }
    }
}
