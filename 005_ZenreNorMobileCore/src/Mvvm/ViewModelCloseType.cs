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
        Cancelled,
        Closed,
    }
}
