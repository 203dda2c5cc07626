using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IUploadScheduler
    {
        /// <summary>
        /// Providers registered here add their own batches to each upload run.
        /// </summary>
        void RegisterBatchProvider(IUploadBatchProvider uploadBatch);

        /// <summary>
        /// Add a upload item to the queue
        /// </summary>
        /// <param name="serviceCaller">The de uploadjob</param>
        /// <param name="retryWhenFailed">If true the queue will retry to upload the item when the upload failed</param>
        /// <returns></returns>
        Task AddItemAsync(IServiceCaller serviceCaller, bool retryWhenFailed);

        /// <summary>
        /// Runs the queued upload jobs now instead of waiting for a scheduled run.
        /// </summary>
        Task UploadAsync();
    }
}
