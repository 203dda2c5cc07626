namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface for check if a feature is supports custom searching.
    /// </summary>
    public interface ISupportsCustomSearching
    {
        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        string SearchText { get; set; }
    }
}
