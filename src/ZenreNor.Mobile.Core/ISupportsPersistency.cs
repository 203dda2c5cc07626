namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Supports persistency
    /// </summary>
    public interface ISupportsPersistency
    {
        /// <summary>
        /// Gets a native type reference pointing to this ElementPage.
        /// </summary>
        string ObjectId { get; }

        /// <summary>
        /// Contains the DataContainer
        /// </summary>
        object Data { get; }
    }
}
