using System;

namespace ZenreNor.Mobile.Core.XF.Presentation.HighlightRange
{
    /// <summary>
    /// A part of a text, given by its begin index and length, that is shown highlighted or not.
    /// </summary>
    public class Range
    {
        /// <summary>
        /// Gets or sets the index of the first character of the range.
        /// </summary>
        public int BeginIndex { get; set; }

        /// <summary>
        /// Gets or sets the number of characters in the range.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Gets the index just after the last character of the range.
        /// </summary>
        public int EndIndex => BeginIndex + Length;

        /// <summary>
        /// Gets or sets whether the range is shown highlighted.
        /// </summary>
        public bool DoHighlight { get; set; }

        /// <summary>
        /// Tells whether this range and the other share at least one character.
        /// </summary>
        /// <param name="other">The other range.</param>
        /// <returns>True when the ranges overlap; otherwise false.</returns>
        public bool RangeOverlaps(Range other)
        {
            return other.BeginIndex < EndIndex && BeginIndex < other.EndIndex;
        }

        /// <summary>
        /// Creates one range that covers this range and the other.
        /// </summary>
        /// <param name="other">The other range.</param>
        /// <returns>The range from the first begin index to the last end index.</returns>
        public Range MergeWith(Range other)
        {
            int beginIndex = Math.Min(BeginIndex, other.BeginIndex);
            int endIndex = Math.Max(EndIndex, other.EndIndex);

            return new Range
            {
                BeginIndex = beginIndex,
                Length = endIndex - beginIndex,
                DoHighlight = DoHighlight || other.DoHighlight
            };
        }
    }
}
