namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Interface for check if a feature is supports searching.
    /// </summary>
    internal interface ISupportsSearching
    {
        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        string SearchText { get; set; }
    }
}
