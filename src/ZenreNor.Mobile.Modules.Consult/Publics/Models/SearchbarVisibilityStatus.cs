namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// How the search bar of the consult report is shown.
    /// </summary>
    public enum SearchbarVisibilityStatus
    {
        /// <summary>
        /// Not shown: the report does not support search.
        /// </summary>
        Hidden,

        /// <summary>
        /// Shown collapsed: no search term is applied.
        /// </summary>
        Collapsed,

        /// <summary>
        /// Shown expanded: the report is filtered with a search term.
        /// </summary>
        Expanded
    }
}
