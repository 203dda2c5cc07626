namespace ZenreNor.MacAllan
{
    /// <summary>
    /// The possible types for the context attribute.
    /// </summary>
    internal enum ContextAttributeType
    {
        /// <summary>
        /// Represents the export context type.
        /// </summary>
        Export = 0,

        /// <summary>
        /// Represents the import context type.
        /// </summary>
        Import = 1
    }
}
