/*
 * Runs two independent one-minute timers. One schedules general uploads and the other schedules
 * mutation uploads. Each tick hands the upload task to IBackgroundTaskService, with OnExpiration
 * as the expiry callback. Mutation uploads share one cancellation source, which expiry and
 * unscheduling cancel. General uploads are stopped only by disposing their timer.
 */
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Services.Interface;

using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    public sealed class BackgroundUploadService : IBackgroundUploadService
    {
        private CancellationTokenSource _cancellationTokenSource;
        private IDisposable _timerDisposable;
        private IDisposable _timerMutationDisposable;
        /// <summary>
        /// Period for both timers. Observable.Interval emits its first tick after one full period,
        /// not when subscribing.
        /// </summary>
        private const int MinutesDelayBetweenUploads = 1;

        /// <summary>
        /// Schedules the Upload mutation Task.
        /// </summary>
        public void ScheduleMutationUploadTask()
        {
            _timerMutationDisposable = Observable.Interval(TimeSpan.FromMinutes(MinutesDelayBetweenUploads))
                        .Repeat()
                        .Subscribe(async _ => await UploadMutationAsync());
        }
        /// <summary>
        /// Schedules the Upload Task.
        /// </summary>
        public void ScheduleUpload()
        {

            //Execute every 60 seconds
            _timerDisposable = Observable.Interval(TimeSpan.FromMinutes(MinutesDelayBetweenUploads))
                        .Repeat()
                        .Subscribe(async _ => await UploadAsync());
        }

        private async Task UploadAsync()
        {
            // OnExpiration here cancels the mutation-upload token source, not this upload.
            await ServiceLocator.Default.GetService<IBackgroundTaskService>().Start(ServiceLocator.Default.GetService<IUploadScheduler>().UploadAsync(), OnExpiration);
        }

        private async Task UploadMutationAsync()
        {
            // Overlapping runs share one token source, so OnExpiration cancels every running
            // mutation upload.
            if (_cancellationTokenSource == null || _cancellationTokenSource.IsCancellationRequested)
            {
                // A new source is created only once the old one is cancelled, so later ticks never
                // get an already cancelled token.
                _cancellationTokenSource = new CancellationTokenSource();
            }
            // The local copy keeps this run's token even if a later tick replaces the field.
            var cancellationTokenSource = _cancellationTokenSource;
            await ServiceLocator.Default.GetService<IBackgroundTaskService>().Start(ServiceLocator.Default.GetService<IUploadService>().UploadAsync(cancellationTokenSource.Token,
                                                                    null,
                                                                    true,
                                                                    false), OnExpiration);
        }

        private void OnExpiration()
        {
            // Null-conditional because expiry can fire before any mutation upload has created a
            // source.
            _cancellationTokenSource?.Cancel();
        }
        /// <summary>
        /// Stops the Upload mutation Task.
        /// </summary>
        public void UnscheduleMutationUploadTask()
        {
            // In-flight mutation uploads are cancelled before the timer stops. The field stays
            // set, and after rescheduling the next tick sees it cancelled and creates a new one.
            OnExpiration();
            _timerMutationDisposable?.Dispose();
        }
        /// <summary>
        /// Stops the Upload Task.
        /// </summary>
        public void UnscheduleUpload()
        {
            // Only future ticks stop; an upload already running continues.
            _timerDisposable?.Dispose();
        }
    }
}
