namespace ZenreNor.Mobile.Modules.Lab.Classes
{
    /// <summary>
    /// Holds the result of parsing a reference-limit text.
    /// </summary>
    public class LabLimit
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LabLimit()
        {
            // Max defaults to MaxValue so that a "bigger than" limit stays open upward; Min
            // defaults to 0.
            Max = double.MaxValue;
        }

        /// <summary>
        /// The limit style. Could be unknown, bigger than, smaller than or within a range.
        /// </summary>
        public LimitStyle Style { get; set; }

        /// <summary>
        /// The maximum value of a reference result or given range.
        /// </summary>
        public double Max { get; set; }

        /// <summary>
        /// The minimum value of a reference result or given range.
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// The trimmed text given as reference value.
        /// </summary>
        public string OriginalValue { get; set; }
    }
}
