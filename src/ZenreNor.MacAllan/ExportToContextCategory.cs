namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Defines all known categories for the <see cref="ExportToContextAttribute"/> attribute.
    /// </summary>
    public enum ExportToContextCategory
    {
        /// <summary>
        /// The category is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The category is for the collection of currently selected collections.
        /// </summary>
        CurrentCollection,

        /// <summary>
        /// The category is for the collection of initially selected collections.
        /// </summary>
        InitialCollection,

        /// <summary>
        /// The category is for the collection of selected collections.
        /// </summary>
        SelectedCollection,

        /// <summary>
        /// The category is for the collection of currently selected objects.
        /// </summary>
        CurrentObject,

        /// <summary>
        /// No category is given.
        /// </summary>
        None,

        /// <summary>
        /// The category is for the class id of a facile action.
        /// </summary>
        ClassIdOfFacileAction,
    }
}
