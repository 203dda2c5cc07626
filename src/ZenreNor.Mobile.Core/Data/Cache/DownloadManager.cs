/*
 * Runs a full data download as a DownloadJob, announcing its start, progress, failure and finish
 * through the messaging service. DownloadAsync first stops when uploads are pending and offers to
 * upload instead. Otherwise it resolves a session to fill, clears the download cache and offline
 * mutations, and hands a progress relay to the batch. On success the session becomes the active
 * one, and on any exception it is deprecated. CurrentOrLastJob is static state shared by all
 * callers and is overwritten at the start of each call.
 */
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    public static class DownloadManager
    {
        public static DownloadJob CurrentOrLastJob { get; private set; }
        private static readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        public static async Task<bool> DownloadAsync(IDownloadBatch batch, IUserScope scope, IProgress<DataSynchronizationState> progress = null)
        {
            if (batch == null)
                throw new ArgumentNullException(nameof(batch));
            if (scope == null)
                throw new ArgumentNullException(nameof(scope));

            var messagingService = ServiceLocator.Default.GetService<IMessagingService>();
            var repositoryService = ServiceLocator.Default.GetService<IRepositoryService>();
            var navigationService = ServiceLocator.Default.GetOptionalService<INavigationService>();
            var resourceService = ServiceLocator.Default.GetOptionalService<IResourceService>();
            var sessionService = ServiceLocator.Default.GetService<ISessionService>();
            var logService = ServiceLocator.Default.GetOptionalService<ILogService>();
            var cacheService = ServiceLocator.Default.GetOptionalService<ICacheService>();

            var job = new DownloadJob();
            // Published before the job starts, so listeners reacting to the started message can
            // already read it here.
            CurrentOrLastJob = job;
            job.StartJob();
            messagingService.Send(new DownloadJobStartedMessage(job));

            var hasUploads = await ServiceLocator.Default.GetService<ICacheService>().Upload.HasUploads();
            // Pending uploads stop the download: the user is offered an upload instead, and the
            // method returns false whether or not the upload runs or succeeds.
            if (hasUploads)
            {
                var title = resourceService?.GetResource("CoreApplication", "UploadBeforeDownloadingTitle");
                var message = resourceService?.GetResource("CoreApplication", "UploadBeforeDownloadingDescription");
                var accept = resourceService?.GetResource("Commands", "UploadCommand");
                var cancel = resourceService?.GetResource("Commands", "CancelCommand");
                // Without a navigation service no prompt can be shown, so the upload is skipped
                // and the job still ends.
                if (navigationService != null && await navigationService.DisplayAlertAsync(title, message, accept, cancel))
                {
                    await navigationService.ShowToastAsync(resourceService?.GetResource("CoreApplication", "BusyUploading"), true, ToastDuration.Short, ToastType.Info);
                    var uploadResult = await ServiceLocator.Default.GetService<IUploadService>().UploadAsync();

                    if (!uploadResult)
                    {
                        string errorMessage = resourceService?.GetResource("CoreApplication", "UploadError");
                        await navigationService.ShowToastAsync(errorMessage, true, ToastDuration.Short, ToastType.Info);
                    }
                }
                // These early exits sit outside the try block, so they must finish the job and
                // send the finished message themselves.
                job.FinishJob();
                messagingService.Send(new DownloadJobFinishedMessage(job));
                return false;
            }

            var session = await ResolveSessionAsync(scope, sessionService, navigationService, resourceService);
            // Null means the user declined to replace an existing active session.
            if (session == null)
            {
                job.FinishJob();
                messagingService.Send(new DownloadJobFinishedMessage(job));
                return false;
            }

            // The download cache is cleared only after a session is secured, so a declined
            // download leaves cached data untouched.
            await cacheService.Download.ClearAsync();

            // NOTE: We explicitly do not clear the RuntimeCache. This is an ephemeral item. Any expired
            // items will automatically be removed when they are fetched. You do not need to manually clear it.

            // Clear mutations state of session
            if (ServiceLocator.Default.GetOptionalService<IOfflineMutationService>() is IInternalOfflineMutationService internalOfflineMutationService)
                await internalOfflineMutationService.ClearMutationsAsync();

            // Define a progress object to relay progress notifications
            IProgress<DataSynchronizationState> synchronizationProgress = new Progress<DataSynchronizationState>((state) =>
            {
                // Progress<T> invokes this handler on the synchronization context captured when it
                // was created, so items are added to the observable collection there rather than
                // on the batch's thread. Only states with a context become job items; the
                // two-argument constructor sets a non-null context, so the initial report below
                // also adds one.
                if (state.Context != null)
                    ((System.Collections.ObjectModel.ObservableCollection<DownloadJobItem>)job.Items).Add(new DownloadJobItem(state));

                progress?.Report(state);
                messagingService.Send(new DownloadJobUpdatedMessage(job), new object());
            });

            // Only the batch and the activation run inside try, and the finally block always
            // finishes the job, so a failure sends the failed message and then the finished
            // message.
            try
            {
                // Initialize the synchronization context, without a context, the database performance is horrible
                synchronizationProgress.Report(new DataSynchronizationState(0, 0));

                // Start downloading information
                await batch.DownloadAsync(repositoryService, DownloadSettings.Default, synchronizationProgress, _cancellationTokenSource);

                // Data has been successfully downloaded, make the session active
                await ActivateSessionAsync(session, sessionService);
                return true;
            }
            catch (Exception ex)
            {
                // Clear all data when an exception has been thrown
                await DeprecateSessionAsync(session, sessionService);

                // Cancellation is not logged as an error, but it still deprecates the session and
                // sends the failed message.
                if (!(ex is OperationCanceledException))
                    logService?.LogException(ex);

                // Notify all listeners of the fact that a exception has been thrown
                messagingService.Send(new DownloadJobFailedMessage(job, ex), new object());
                return false;
            }
            finally
            {
                // Notify all listeners of the fact that the job has been completed
                job.FinishJob();
                messagingService.Send(new DownloadJobFinishedMessage(job), new object());
            }
        }

        /// <summary>
        /// Reuses a session that is still preparing, asks before replacing an active one, and
        /// otherwise, including when no session exists, creates a new session.
        /// </summary>
        private static async Task<Session> ResolveSessionAsync(IUserScope userScope, ISessionService sessionService, INavigationService navigationService, IResourceService resourceService)
        {
            //// Try to get an active session or an session in preparation
            var session = await sessionService.GetActiveSessionForUserAsync();
            if (session?.State == SessionState.Preparing)
                return session;

            //// Ask the user if the download it self should be cancelled, because there is already a session that is active
            if (session?.State == SessionState.Active)
            {
                // The active session's download time goes into the prompt using the culture's
                // general short date and time pattern "g".
                var messageFormat = System.Globalization.CultureInfo.CurrentCulture;
                var message = string.Format(messageFormat, resourceService?.GetResource("Errors", "DeleteSession_Message") ?? string.Empty, session.DownloadTimestamp.ToString("g"));
                var title = resourceService?.GetResource("Errors", "DownloadError_Title");

                var accept = resourceService?.GetResource("Commands", "DownloadCommand");
                var cancel = resourceService?.GetResource("Commands", "CancelCommand");
                // A missing navigation service counts as acceptance: Task.FromResult(true) makes
                // cancelDownload false, and the download replaces the active session without
                // asking.
                var cancelDownload = !await (navigationService?.DisplayAlertAsync(title, message, accept, cancel) ?? Task.FromResult(true));

                if (cancelDownload)
                    return null;

                // The old session is deprecated only after the user has agreed, and before the new
                // one is created.
                await DeprecateSessionAsync(session, sessionService);
            }

            // Create a new session for preparation
            session = await sessionService.CreateSessionAsync();
            return session;
        }

        /// <summary>
        /// Marks the session active with the current local time. It then deprecates the other
        /// active sessions through the internal interface before persisting this one.
        /// sessionService must implement IInternalSessionService, or the cast throws.
        /// </summary>
        private static async Task ActivateSessionAsync(Session session, ISessionService sessionService)
        {
            session.State = SessionState.Active;
            session.DownloadTimestamp = DateTime.Now;

            await ((IInternalSessionService)sessionService).DeprecateAllActiveSessionsAsync();
            await sessionService.UpdateSessionAsync(session);
        }

        /// <summary>
        /// Used both for an active session that is being replaced and for a session whose download
        /// failed.
        /// </summary>
        private static Task DeprecateSessionAsync(Session session, ISessionService sessionService)
        {
            session.State = SessionState.Deprecated;
            return sessionService.UpdateSessionAsync(session);
        }
    }
}
