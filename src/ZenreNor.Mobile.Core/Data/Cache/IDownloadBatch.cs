using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// A download batch interface
    /// </summary>
    public interface IDownloadBatch
    {
        /// <summary>
        /// Downloads the batch
        /// </summary>
        /// <param name="repositoryService">The repository.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="progress">Overall progress</param>
        /// <param name="cancellationTokenSource">Token used for stopping the download</param>
        Task DownloadAsync(IRepositoryService repositoryService, DownloadSettings settings, System.IProgress<DataSynchronizationState> progress, CancellationTokenSource cancellationTokenSource);
    }
}
