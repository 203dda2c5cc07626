namespace ZenreNor.Mobile.Core.Filtering
{
    /// <summary>
    /// Implemented by view models that can report whether they have a filter.
    /// </summary>
    internal interface ISupportsFilter
    {
        /// <summary>
        /// Gets whether this view model has a filter.
        /// </summary>
        /// <value>
        /// Whether this view model has a filter.
        /// </value>
        bool HasFilter { get; }
    }
}
