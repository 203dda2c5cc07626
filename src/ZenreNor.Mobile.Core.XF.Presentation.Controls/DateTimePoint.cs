using System;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A point of a chart: a moment and the value at that moment, if any.
    /// </summary>
    public class DateTimePoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimePoint"/> class.
        /// </summary>
        /// <param name="date">The moment of the point.</param>
        /// <param name="value">The value at that moment, or null for a point without a value.</param>
        public DateTimePoint(DateTime date, double? value)
        {
            Date = date;
            Value = value;
        }

        /// <summary>
        /// Gets the moment of the point.
        /// </summary>
        public DateTime Date { get; }

        /// <summary>
        /// Gets the value at the moment, or null when the point has no value.
        /// </summary>
        public double? Value { get; }
    }
}
