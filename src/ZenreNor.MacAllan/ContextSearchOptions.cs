namespace ZenreNor.MacAllan
{
    /// <summary>
    /// How a parameter value is searched in the context.
    /// </summary>
    public struct ContextSearchOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextSearchOptions"/> struct.
        /// </summary>
        /// <param name="category">The category of the values to search.</param>
        /// <param name="exactMatch">Whether only values of the category match.</param>
        /// <param name="useRelations">Whether values may be found through the relations of the context objects.</param>
        /// <param name="searchApplicationContext">Whether the application context is searched as well.</param>
        /// <param name="relationsInfo">Tells which relations could determine a value.</param>
        public ContextSearchOptions(ExportToContextCategory category, bool exactMatch, bool useRelations, bool searchApplicationContext, IContextRelationsInfo relationsInfo)
        {
            Category = category;
            ExactMatch = exactMatch;
            UseRelations = useRelations;
            SearchApplicationContext = searchApplicationContext;
            RelationsInfo = relationsInfo;
        }

        /// <summary>
        /// Gets or sets the category of the values to search.
        /// </summary>
        public ExportToContextCategory Category { get; set; }

        /// <summary>
        /// Gets whether only values of <see cref="Category"/> match.
        /// </summary>
        public bool ExactMatch { get; }

        /// <summary>
        /// Gets or sets whether values may be found through the relations of the context objects.
        /// </summary>
        public bool UseRelations { get; set; }

        /// <summary>
        /// Gets whether the application context is searched as well.
        /// </summary>
        public bool SearchApplicationContext { get; }

        /// <summary>
        /// Gets what tells which relations could determine a value.
        /// </summary>
        public IContextRelationsInfo RelationsInfo { get; }
    }
}
