namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A band of a chart between two values, e.g. a reference range.
    /// </summary>
    public class ChartArea
    {
        /// <summary>
        /// Gets or sets the value where the band starts.
        /// </summary>
        public double Start { get; set; }

        /// <summary>
        /// Gets or sets the value where the band ends.
        /// </summary>
        public double End { get; set; }
    }
}
