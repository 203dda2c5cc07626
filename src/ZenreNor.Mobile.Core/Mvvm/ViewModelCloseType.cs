namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Enum for the view model close type.
    /// </summary>
    public enum ViewModelCloseType
    {
        /// <summary>
        /// The changes are committed.
        /// </summary>
        Committed,

        /// <summary>
        /// The changes are discarded.
        /// </summary>
        Discarded,

        /// <summary>
        /// No changes occurred.
        /// </summary>
        None,

        /// <summary>
        /// The navigation service's name for <see cref="None"/>: the result is reported and the view stays.
        /// </summary>
        Cancelled = None,

        /// <summary>
        /// The navigation service's name for <see cref="Discarded"/>: the view is closed.
        /// </summary>
        Closed = Discarded,
    }
}
