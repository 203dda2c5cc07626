namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Options for the collection view selection mode.
    /// </summary>
    public enum CollectionViewSelectionMode
    {
        /// <summary>
        /// No selection.
        /// </summary>
        None,

        /// <summary>
        /// Single selection.
        /// </summary>
        Single,

        /// <summary>
        /// Multiple selection.
        /// </summary>
        Multiple,
        MultiSelection,
        SingleSelection,
    }
}
