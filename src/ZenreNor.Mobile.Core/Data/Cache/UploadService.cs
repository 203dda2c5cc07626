/*
 * Uploads the service calls queued in the upload cache as one UploadJob at a time, sending
 * messages as a job starts, updates and finishes. PrepareJobAsync rebuilds CurrentJob from the
 * stored calls under a one-slot semaphore. UploadAsync prepares a job, then takes the same
 * semaphore again and runs the items. Items are grouped by description, which is used as the
 * patient id, and each is executed with an online service call. The _isUploading flag and the time
 * of the last failed job keep a new upload from starting while one runs or within 15 seconds of a
 * failure. The constructor prepares a first job in the background, and every UploadAddedMessage
 * starts a background upload.
 */
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    internal sealed class UploadService : IUploadService
    {
        #region Private Properties
        /// <summary>
        /// Minimum number of seconds after a failed job before a new upload is allowed, unless the
        /// caller asks to ignore it.
        /// </summary>
        private const int GracePeriodInSeconds = 15;

        /// <summary>
        /// Set only when an item fails in UploadJobAsync. A job ended by an exception does not set
        /// it.
        /// </summary>
        private DateTime? _timeOfLastUploadFailure = null;

        private bool _isUploading = false;

        /// <summary>
        /// One slot serializes job preparation and job execution. It is also used to wait for a
        /// running upload to end.
        /// </summary>
        private readonly SemaphoreSlim _uploadSemaphore = new SemaphoreSlim(1, 1);

        private IHasCommunicationService HasCommunicationService => ServiceLocator.Default.GetService<IHasCommunicationService>();

        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        private ICacheService CacheService => ServiceLocator.Default.GetService<ICacheService>();

        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();
        #endregion

        #region ctor
        public UploadService()
        {
            // The first job is prepared off the constructor's thread, so constructing the service
            // does not wait for the cache.
            Task.Run(async () => await PrepareJobAsync());
            MessagingService.Subscribe<UploadAddedMessage>(this, _ => OnUploadAdded());
        }
        #endregion

        #region Properties
        public UploadJob CurrentJob { get; private set; }

        internal UploadJob LastJob { get; private set; }
        #endregion

        #region Methods
        private void OnUploadAdded()
        {
            // The job is rebuilt in the background. UploadAsync prepares a job again itself, so
            // the upload does not rely on this call.
            _ = PrepareJobAsync();
            var tokenSource = new CancellationTokenSource();
            // UploadAsync starts right away. The background task service receives the running task
            // and a callback that cancels its token.
            ServiceLocator.Default.GetService<IBackgroundTaskService>().Start(UploadAsync(tokenSource.Token, isBackgroundUpload: true), () => tokenSource?.Cancel());
        }

        private async Task PrepareJobAsync()
        {
            // With an expired user token no job is built, and CurrentJob keeps its previous value.
            if (await ServiceLocator.Default.GetService<IHasCommunicationService>().IsUserTokenExpiredAsync())
            {
                return;
            }
            await _uploadSemaphore.WaitAsync();
            try
            {
                CurrentJob = new UploadJob();
                var storedCalls = await CacheService.Upload.GetAllAsync();
                CurrentJob.PrepareJob(storedCalls);
                await LoadJobItemsAsync(CurrentJob);
                MessagingService.Send(new CurrentJobPreparedMessage(), this);
            }
            finally
            {
                _uploadSemaphore.Release();
            }
        }

        private static async Task LoadJobItemsAsync(UploadJob job)
        {
            foreach (var item in job.Items)
            {
                // Descriptions are loaded only once per item; items that already have one are not
                // reloaded.
                if (item.Description == null)
                {
                    await item.LoadDescriptionAsync();
                }
            }
        }

        /// <summary>
        /// Start a new upload job asynchronously
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="progress"></param>
        /// <param name="shouldIgnoreGracePeriod"></param>
        /// <remarks>
        /// Will not start the upload iff the grace period has not expired and the data is not settled.
        ///
        /// If we have uploaded before (_timeOfLastUploadFailure is not null) we will ignore the call iff:
        /// - the last upload failed less than <seealso cref="GracePeriodInSeconds"/> seconds ago
        ///     - unless <paramref name="shouldIgnoreGracePeriod"/> is set to true
        /// - or we issue an upload request while there's an upload in progress (which is checked by <see cref="_isUploading" />
        /// </remarks>
        /// <returns>
        /// True if the call was a success, or if nothing needed to be uploaded.
        /// False is returned when one of the upload calls failed, or when an upload is stopped because the HAS-token has expired
        /// </returns>
        public async Task<bool> UploadAsync(CancellationToken? cancellationToken = default,
            IProgress<DataSynchronizationState> progress = null,
            bool isBackgroundUpload = false,
            bool shouldIgnoreGracePeriod = false)
        {
            if (_isUploading)
            {
                // Taking and at once releasing the slot just waits until the running upload lets
                // go of the semaphore.
                try
                {
                    //this wait will signal when the ongoing upload is finished, and not wait for the next upload.
                    //it does not matter if we use the result of that upload process, as the underlying data is already uploaded.
                    await _uploadSemaphore.WaitAsync();
                }
                finally
                {
                    _uploadSemaphore.Release();
                }
            }

            // don't upload if the grace period is active and the data is not settled, to prevent multiple upload calls at the same time.
            if (IsGracePeriodActive(shouldIgnoreGracePeriod) is false)
            {
                return false;
            }

            // The flag stays set until the outer finally, which covers job preparation and the
            // upload itself.
            _isUploading = true;
            try
            {
                await PrepareJobAsync();
                await _uploadSemaphore.WaitAsync();
                try
                {
                    // Nothing to upload counts as success.
                    if (CurrentJob == null || !CurrentJob.HasItems)
                    {
                        return true;
                    }
                    progress?.Report(new DataSynchronizationState(0, CurrentJob.Items?.Count() ?? 0));
                    CurrentJob.StartJob();
                    MessagingService.Send(new UploadJobStartedMessage(CurrentJob, isBackgroundUpload), new object());
                    bool success = await UploadJobAsync(CurrentJob, progress, cancellationToken);
                    if (!success)
                    {
                        // Recording the failure time starts the 15-second wait for the next
                        // non-forced upload.
                        _timeOfLastUploadFailure = DateTime.Now;
                        CurrentJob.Fail();
                        MessagingService.Send(new UploadJobFinishedMessage(CurrentJob, false, isBackgroundUpload), new object());
                        return false;
                    }

                    // My person, who has uploaded last, deprecates the session.
                    var sessionService = ServiceLocator.Default.GetService<ISessionService>();
                    var activeSessionForUser = await sessionService.GetActiveSessionForUserAsync();
                    // Only a foreground upload that succeeds deprecates the user's active session.
                    if (activeSessionForUser != null && !isBackgroundUpload)
                    {
                        await DeprecateSessionAsync(activeSessionForUser, sessionService);
                    }

                    CurrentJob.FinishJob();
                    LastJob = CurrentJob;
                    // Clearing CurrentJob after a success leaves the finished job only in LastJob.
                    CurrentJob = null;
                    MessagingService.Send(new UploadJobFinishedMessage(LastJob, true, isBackgroundUpload), new object());
                    return true;
                }
                catch (Exception ex)
                {
                    // An exception fails the whole job. CurrentJob stays set, and no failure time
                    // is recorded.
                    CurrentJob.Fail(ex);
                    LastJob = CurrentJob;
                    MessagingService.Send(new UploadJobFinishedMessage(LastJob, false, isBackgroundUpload), new object());
                    return false;
                }
                finally
                {
                    _uploadSemaphore.Release();
                }
            }
            finally
            {
                _isUploading = false;
            }
        }

        private async Task<bool> UploadJobAsync(UploadJob job, IProgress<DataSynchronizationState> progress, CancellationToken? cancellationToken = default)
        {
            int index = 0;
            // The progress index is increased before each report, so the first item is reported as
            // 1 of total.
            int total = job.Items?.Count() ?? 0;

            await LoadJobItemsAsync(job);
            foreach (var group in job.Items.GroupBy(item => item.Description))
            {
                ServiceCallContext liveContext = new ServiceCallContext
                {
                    IsOffline = false
                };
                // Items with an empty description are uploaded with a context that has no patient.
                if (!string.IsNullOrEmpty(group.Key))
                {
                    await liveContext.SetPatientIdAsync(group.Key);
                }
                liveContext.Seal();
                foreach (var item in group)
                {
                    // The token and the cancellation are checked before each item. If either stops
                    // the job, false is returned, and items not yet uploaded stay queued for a
                    // later job.
                    if (await HasCommunicationService.IsUserTokenExpiredAsync() is false && cancellationToken?.IsCancellationRequested is not true)
                    {
                        item.Start();
                        progress?.Report(new DataSynchronizationState(++index, total, item));
                        var definition = await CacheService.Upload.CreateDefinitionAsync(item.Call);
                        IServiceCaller caller = new ServiceCaller(new OnlineServiceCall(definition))
                        {
                            Context = liveContext
                        };
                        await caller.ExecuteAsync();

                        // The first failing item ends the job. Items that succeeded earlier were
                        // already removed from the queue, so a retry starts from this item.
                        if (caller.RetrievalStatus != DataRetrievalStatus.DataRetrieved)
                        {
                            await FailUploadJobItemAsync(item, caller);
                            return false;
                        }
                        else
                        {
                            item.Succeed();
                            // Each item leaves the queue as soon as it succeeds, not when the
                            // whole job ends.
                            await RemoveUploadFromQueueAsync(item, CacheService);
                            job.UpdateJob();
                            // Silent items still update the job, but send no update message.
                            if (!item.IsSilent)
                            {
                                MessagingService.Send(new UploadJobUpdatedMessage(job), new object());
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private async Task FailUploadJobItemAsync(UploadJobItem item, IServiceCaller caller)
        {
            if (item == null)
            {
                throw new InvalidOperationException("The failing items is null. Should not be possible.");
            }
            else if (caller == null)
            {
                throw new InvalidOperationException("Trying to fail a null servicecaller.");
            }
            else if (caller.LastKnownError == null)
            {
                // Without a known error, the retrieval status is put into the failure message.
                item.Fail(new Exception($"Upload failed with unknown reason: {caller.RetrievalStatus}"));
            }
            else
            {
                item.Fail(caller.LastKnownError);
            }

            // Silent items are removed even when they fail, so they are never retried. Other
            // failed items stay queued.
            if (item.IsSilent)
            {
                await RemoveUploadFromQueueAsync(item, CacheService);
            }
        }

        private bool IsGracePeriodActive(bool shouldIgnoreGracePeriod)
        {
            // Upload is allowed when forced, when no upload has failed yet, or when more than
            // GracePeriodInSeconds whole seconds have passed since the last failure and no upload
            // is running.
            return shouldIgnoreGracePeriod || (_timeOfLastUploadFailure == null ||
                   ((int)(DateTime.Now - _timeOfLastUploadFailure.Value).TotalSeconds > GracePeriodInSeconds
                   && !_isUploading));
        }

        private Task DeprecateSessionAsync(Session session, ISessionService sessionService)
        {
            // The state change is persisted through the session service.
            session.State = SessionState.Deprecated;
            return sessionService.UpdateSessionAsync(session);
        }

        private async Task RemoveUploadFromQueueAsync(UploadJobItem item, ICacheService cacheService)
        {
            await cacheService.Upload.RemoveItemFromCache(item.Call);
        }

        public async Task RemovePendingUploads(UploadJobItem uploadJobItem)
        {
            // A null item is ignored.
            if (uploadJobItem == null) return;

            var info = $"Removed uploaditem " +
                $"{uploadJobItem.Call.Id} - " +
                $"{uploadJobItem.Call.CallDefinitionType} - " +
                $"UTC: {DateTime.UtcNow}";
            LogService.LogNotice(info);

            await CacheService.Upload.RemoveItemFromCache(uploadJobItem.Call);

            // Offline mutations tied to the removed call are deleted only when the optional
            // service exists and implements the internal interface.
            if (ServiceLocator.Default.GetOptionalService<IOfflineMutationService>() is IInternalOfflineMutationService offlineMutationService)
                await offlineMutationService.DeleteMutationsAsync(uploadJobItem.Call.Id);

            // Rebuilding the job keeps CurrentJob in step with the queue after the removal.
            await PrepareJobAsync();
        }

        #endregion
    }
}
