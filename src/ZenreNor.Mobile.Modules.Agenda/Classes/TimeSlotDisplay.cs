using System;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// The text a free time slot is shown with: its date followed by its start time.
    /// </summary>
    internal class TimeSlotDisplay
    {
        private readonly DateTime _date;
        private readonly DateTime _time;

        /// <summary>
        /// Creates the display of a slot from its date and its start time.
        /// </summary>
        public TimeSlotDisplay(DateTime date, DateTime time)
        {
            _date = date;
            _time = time;
        }

        /// <summary>
        /// The date part of the date, then the time part of the time, both in the current culture (e.g. "3-5-2024 09:30").
        /// </summary>
        public string DisplayValue => $"{_date:d} {_time:t}";
    }
}
