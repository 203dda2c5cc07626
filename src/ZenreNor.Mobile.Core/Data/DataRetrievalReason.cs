namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// The reason that data is being retrieved.
    /// </summary>
    internal enum DataRetrievalReason
    {
        /// <summary>
        /// No reason is available.
        /// </summary>
        Default,

        /// <summary>
        /// The data is being retrieved to refresh it.
        /// </summary>
        Refresh,
    }
}
