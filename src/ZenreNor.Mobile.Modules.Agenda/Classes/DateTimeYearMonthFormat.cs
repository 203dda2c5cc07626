using System;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// The month and year of a date as a heading, e.g. "March 2024" in the current culture.
    /// </summary>
    internal class DateTimeYearMonthFormat
    {
        /// <summary>
        /// Formats the month and year of <paramref name="dateTime"/>.
        /// </summary>
        public DateTimeYearMonthFormat(DateTime dateTime)
        {
            FormattedString = dateTime.ToString("MMMM yyyy");
        }

        /// <summary>
        /// The month name and the year.
        /// </summary>
        public string FormattedString { get; }
    }
}
