using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Interface for an upload batch.
    /// </summary>
    public interface IUploadBatch
    {
        /// <summary>
        /// Provides a service caller.
        /// </summary>
        Task<IServiceCaller> ProvideServiceCallerAsync();

        /// <summary>
        /// When failed retry the corresponding batch.
        /// </summary>
        bool RetryWhenFailed { get; }
    }
}
