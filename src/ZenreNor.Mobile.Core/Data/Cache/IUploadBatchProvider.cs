namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Interface for an upload batch provider.
    /// </summary>
    public interface IUploadBatchProvider
    {
        /// <summary>
        /// Provides the upload batch.
        /// </summary>
        IUploadBatch ProvideUploadBatch();
    }
}
