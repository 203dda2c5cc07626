namespace ZenreNor.PlatformServices.Diagnostics
{
    /// <summary>
    /// Represents a trace event category.
    /// </summary>
    public interface ITraceEventCategory
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; }
    }
}
