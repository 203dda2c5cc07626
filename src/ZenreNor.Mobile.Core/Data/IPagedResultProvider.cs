namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// The result provider contains a result of paged server request.
    /// </summary>
    public interface IPagedResultProvider
    {
        /// <summary>
        /// Result should be read only when HasResult is true.
        /// </summary>
        bool HasResult { get; }

        object Result { get; }
    }
}
