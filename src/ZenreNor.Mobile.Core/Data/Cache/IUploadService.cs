using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Service for uploading the cached service calls.
    /// </summary>
    internal interface IUploadService
    {
        /// <summary>
        /// Uploads the cached service calls.
        /// </summary>
        /// <param name="cancellationToken">The token of a cancellation request.</param>
        /// <param name="progress">Overall progress.</param>
        /// <param name="isBackgroundUpload">Whether the upload runs in the background.</param>
        /// <param name="shouldIgnoreGracePeriod">Whether the grace period is ignored.</param>
        Task<bool> UploadAsync(CancellationToken? cancellationToken = default, IProgress<DataSynchronizationState> progress = null, bool isBackgroundUpload = false, bool shouldIgnoreGracePeriod = false);

        /// <summary>
        /// Gets the current upload job.
        /// </summary>
        UploadJob CurrentJob { get; }

        /// <summary>
        /// Removes the pending uploads.
        /// </summary>
        /// <param name="uploadJobItem">The upload job item.</param>
        Task RemovePendingUploads(UploadJobItem uploadJobItem);
    }
}
