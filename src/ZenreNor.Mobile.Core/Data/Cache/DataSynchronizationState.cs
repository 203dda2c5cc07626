namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents the state of the download process.
    /// </summary>
    public sealed class DataSynchronizationState
    {
        private readonly object _context;
        private readonly int _step;
        private readonly int _total;

        /// <summary>
        /// Creates a new instance of the <see cref="DataSynchronizationState"/> class.
        /// </summary>
        /// <param name="step">The number of the steps that have been completed.</param>
        /// <param name="total">The number of total steps that should be completed.</param>
        /// <param name="context">The context of the completed step.</param>
        public DataSynchronizationState(int step, int total, object context)
        {
            _step = step;
            _total = total;
            _context = context;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DataSynchronizationState"/> class.
        /// </summary>
        /// <param name="step">The number of the steps that have been completed.</param>
        /// <param name="total">The number of total steps that should be completed.</param>
        public DataSynchronizationState(int step, int total)
        {
            _step = step;
            _total = total;
            // The short constructor uses an empty context instead of null, so ToString appends "
            // ()" and DownloadManager still adds an item for it.
            _context = string.Empty;
        }

        /// <summary>
        /// Gets the context that represents the current step for the download process.
        /// </summary>
        /// <value>The context that represents the current step for the download process.</value>
        public object Context => _context;

        /// <summary>
        /// Gets the number for the current step for the download process.
        /// </summary>
        /// <value>The number for the current step for the download process.</value>
        public int Step => _step;

        /// <summary>
        /// Gets the number the total amount of steps for the download process.
        /// </summary>
        /// <value>The number the total amount of steps for the download process.</value>
        public int Total => _total;

        /// <summary>
        /// Returns a <see cref="string"/> that represents the state of the download process.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the state of the download process.</returns>
        public override string ToString()
        {
            // Example: step 3, total 10 and context "Patients" gives "Synchronized 3/10
            // (Patients)"; a null context adds no suffix.
            return string.Format("Synchronized {0}/{1}{2}",
                Step,
                Total,
                Context != null ? string.Format(" ({0})", Context) : string.Empty);
        }
    }
}
