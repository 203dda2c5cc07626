/*
 * Turns the app's Trace start and stop events into System.Diagnostics activities, queues every
 * stopped activity, and uploads finished activity trees to the backend under a session. A session
 * is fetched after authentication, and until it exists flushes return early while activities keep
 * accumulating. Flushes run on a timer, when the app pauses, and before logoff, where the queue is
 * then cleared and the session dropped. The listener callback, flushes and the reset all share
 * _activities, so every access locks it, while _runningActivities maps each open Trace to its
 * activity until the trace stops.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Analytics.Repositories;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Authentication.Messages;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Analytics.Contracts.Performance;

namespace ZenreNor.Mobile.Analytics
{
    /// <summary>Uses ActivityListener to build activity hierarchies based on related traces</summary>
    public sealed class LPTAnalyzer : IDisposable
    {
        /// <summary>
        /// Stopped activities waiting for upload, in stop order; a failed batch is put back at the
        /// front.
        /// </summary>
        private readonly List<Activity> _activities = new List<Activity>();
        private readonly ActivitySource _activitySource = new ActivitySource("Mobile", "1.0");
        private readonly ActivityListener _activityListener;
        private readonly Timer _flushTimer;
        /// <summary>
        /// Lets OnTraceStopped find a trace's activity and lets OnTraceStarted parent a child trace
        /// to its parent's activity.
        /// </summary>
        private readonly ConcurrentDictionary<Trace, Activity> _runningActivities =
            new ConcurrentDictionary<Trace, Activity>();
        private readonly ThreadInfo _threadInfo;
        private static readonly TimeSpan DefaultFlushTimeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Null until OnSessionRequested succeeds and again after FlushAndResetAsync; while null,
        /// flushes upload nothing.
        /// </summary>
        private LPTSession _session;

        internal event Action ActivitiesFlushed;
        internal event Action<Activity> ActivityStarted;
        internal event Action<Activity> ActivityStopped;
        internal event Action SessionCreated;

        internal LPTAnalyzer(TimeSpan flushTimeout, ThreadInfo threadInfo)
        {
            // Process-wide default, so every activity created afterwards, from any source, gets a
            // W3C id.
            Activity.DefaultIdFormat = ActivityIdFormat.W3C;
            // Listens to every source with full sampling, so each stopped activity from any source
            // reaches OnActivityStopped.
            _activityListener = new ActivityListener
            {
                ActivityStopped = OnActivityStopped,
                Sample = (ref ActivityCreationOptions<ActivityContext> _) =>
                    ActivitySamplingResult.AllData,
                SampleUsingParentId =
                    (ref ActivityCreationOptions<string> _) => ActivitySamplingResult.AllData,
                ShouldListenTo = (ActivitySource source) => true
            };
            ActivitySource.AddActivityListener(_activityListener);

            // A zero or negative timeout disables periodic flushing; with the default of 10
            // seconds the first flush fires 10 seconds after construction and then every 10
            // seconds.
            _flushTimer = flushTimeout > TimeSpan.Zero
                ? new Timer(_ => OnFlushRequested(), null, flushTimeout, flushTimeout)
                : null;
            _threadInfo = threadInfo ?? throw new ArgumentNullException(nameof(threadInfo));
            var messagingService = ServiceLocator.Default.GetService<IMessagingService>();
            messagingService.Subscribe<AuthenticationCompleteMessage>(
                this, _ => OnSessionRequested());
            // The flush, followed by the reset of queue and session, is handed to the logoff
            // message as work to run before logging off.
            messagingService.Subscribe<UserLoggingOffMessage>(this, msg =>
                msg.WorkBeforeLoggingOff.Add(Task.Run(FlushAndResetAsync)));
            messagingService.Subscribe<AppPausingMessage>(this, _ =>
            {
                // A pause caused by an intent starting does not trigger a flush.
                if (!ApplicationInfo.IntentStarting)
                {
                    OnFlushRequested();
                }
            });
            Trace.Started += OnTraceStarted;
            Trace.Stopped += OnTraceStopped;
        }

        internal static LPTAnalyzer Instance { get; private set; }

        /// <summary>
        /// Disposes any previous instance first so its timer, listener and subscriptions stop
        /// feeding a stale queue; the cast is needed because Dispose is implemented explicitly.
        /// </summary>
        public static void Initialize()
        {
            (Instance as IDisposable)?.Dispose();
            Instance = new LPTAnalyzer(DefaultFlushTimeout, new ThreadInfo());
        }

        void IDisposable.Dispose()
        {
            _flushTimer?.Dispose();
            _activityListener.Dispose();
            var messagingService = ServiceLocator.Default.GetService<IMessagingService>();
            messagingService.Unsubscribe<AuthenticationCompleteMessage>(this);
            messagingService.Unsubscribe<UserLoggingOffMessage>(this);
            messagingService.Unsubscribe<AppPausingMessage>(this);
            Trace.Started -= OnTraceStarted;
            Trace.Stopped -= OnTraceStopped;
        }

        /// <summary>
        ///     We need to capture all activities that we can relate to a session. This way we can work
        ///     across threads.
        /// </summary>
        private void OnActivityStopped(Activity activity)
        {
            // While the flow tracer is Off, as during an upload, stopped activities are not
            // queued.
            if (FlowTracer.TryGet(out TraceLevel level) && level == TraceLevel.Off)
            {
                return;
            }
            lock (_activities)
            {
                _activities.Add(activity);
            }
        }

        private void OnTraceStarted(Trace trace)
        {
            if (FlowTracer.TryGet(out TraceLevel level) && level == TraceLevel.Off)
            {
                return;
            }
            // The parent trace's activity becomes the explicit parent only when there is no
            // ambient Activity.Current; with a default context StartActivity parents to
            // Activity.Current instead.
            ActivityContext parentContext = default;
            if (trace.Parent != null && _runningActivities.TryGetValue(trace.Parent, out Activity parent) &&
                Activity.Current is null)
            {
                parentContext = parent.Context;
            }
            var activity = _activitySource.StartActivity(trace.Description, ActivityKind.Client, parentContext);
            if (activity != null)
            {
                // Only root activities carry the session id as baggage; children linked through
                // Parent see it via the parent chain.
                if (activity.ParentId == null && _session != null)
                {
                    activity.AddBaggage("lpt-session", _session.Id.ObjectIds[0]);
                }
                activity.AddTag("is-uithread", _threadInfo.IsMainThread().ToString());
                // The start time comes from the trace, not from when this callback runs.
                activity.SetStartTime(trace.StartTime.Value);
                ActivityStarted?.Invoke(activity);
                // OnTraceStopped ignores traces missing from this map, such as those started while
                // tracing was Off.
                _runningActivities.TryAdd(trace, activity);
            }
        }

        private void OnTraceStopped(Trace trace)
        {
            if (_runningActivities.TryRemove(trace, out Activity activity))
            {
                activity.AddTag("trace-type", trace.Type);
                // Stop raises OnActivityStopped, which queues this same object, so the end time
                // set next still reaches the upload.
                activity.Stop();
                // The end is the trace's start plus its duration, replacing the duration Stop
                // measured.
                activity.SetEndTime(trace.StartTime.Value + trace.Duration);
                ActivityStopped?.Invoke(activity);
            }
        }

        /// <summary>
        /// Any failure, including an unavailable service, leaves _session unchanged, so while it
        /// stays null flushes keep returning early.
        /// </summary>
        private async void OnSessionRequested()
        {
            // Raised before the request, whether or not a session is obtained.
            SessionCreated?.Invoke();
            try
            {
                var serviceCaller = LPTRepository.Instance.GetActiveSessionServiceCaller();
                if (!await serviceCaller.IsAvailableAsync())
                {
                    return;
                }
                var result = await serviceCaller.ExecuteAsync();
                if (!result.DidExecute)
                {
                    throw new Exception("Session could not be retrieved");
                }
                _session = result.Result;
            }
            catch (Exception)
            {
                // Nothing to do, reporting is disabled for this session
            }
        }

        private async void OnFlushRequested()
        {
            await OnFlushRequestedAsync();
        }

        private async Task OnFlushRequestedAsync()
        {
            ActivitiesFlushed?.Invoke();
            if (_session is null)
            {
                return;
            }

            // If an activity has a parent that isn't in the flush queue, keep it until the next flush
            List<Activity> activitiesToFlush;
            lock (_activities)
            {
                activitiesToFlush = new List<Activity>(_activities);
            }
            // Repeats because dropping one activity can orphan its children: with root A, B under
            // A and C under B, if A has not stopped, the first pass drops B and the second drops
            // C; activities with no Parent object are always kept.
            bool removedActivities;
            do
            {
                var retainedActivities = activitiesToFlush
                    .Where(activity => activity.Parent != null && !activitiesToFlush.Contains(activity.Parent))
                    .ToList();
                removedActivities = retainedActivities.Count > 0;
                if (removedActivities)
                {
                    activitiesToFlush.RemoveAll(retainedActivities.Contains);
                }
            } while (removedActivities);

            if (activitiesToFlush.Count == 0)
            {
                return;
            }
            // Entries already gone from the queue, taken by a concurrent flush or cleared by a
            // reset, are dropped from this batch so they are not sent twice.
            lock (_activities)
            {
                // Removed before the upload; a failed or unavailable upload puts them back for the
                // next flush.
                activitiesToFlush.RemoveAll(activity => !_activities.Remove(activity));
            }
            if (activitiesToFlush.Count == 0)
            {
                return;
            }

            try
            {
                var models = CreateActivityModels(activitiesToFlush).ToList();
                var serviceCaller = LPTRepository.Instance.LogLptActivitiesServiceCaller(_session, models);
                using (FlowTracer.Set(TraceLevel.Off))
                {
                    // We do not need any tracing done here. As that would fill up the flushing queue again
                    if (!await serviceCaller.IsAvailableAsync())
                    {
                        lock (_activities)
                        {
                            // Reinserted at the front so older activities stay ahead of ones
                            // queued during the attempt.
                            _activities.InsertRange(0, activitiesToFlush);
                        }
                        return;
                    }
                    var result = await serviceCaller.ExecuteAsync();
                    if (!result.DidExecute)
                    {
                        // Reaches the catch below, which requeues the batch.
                        throw new Exception("Flush failed to execute");
                    }
                }
            }
            catch (Exception)
            {
                // We don't want to cause problems with the business that do not exist.
                // So, we can ignore an exception at this point, it can be anything. I.e. this is a fire-and-forget call.
                lock (_activities)
                {
                    _activities.InsertRange(0, activitiesToFlush);
                }
            }
        }

        /// <summary>
        /// Awaits one last flush, then discards whatever stayed queued, including a requeued failed
        /// batch, and forgets the session so the next authentication fetches a new one.
        /// </summary>
        private async Task FlushAndResetAsync()
        {
            await OnFlushRequestedAsync();
            lock (_activities)
            {
                _activities.Clear();
            }
            _session = null;
        }

        /// <summary>
        /// Lazy mapping; the caller materializes it with ToList inside the try, so a mapping error
        /// also requeues the batch.
        /// </summary>
        private static IEnumerable<ActivityModel> CreateActivityModels(IEnumerable<Activity> activities)
        {
            return activities.Select(activity => new ActivityModel
            {
                Baggage = activity.Baggage.ToDictionary(kvp => kvp.Key, kvp => kvp.Value),
                Tags = activity.Tags.ToDictionary(kvp => kvp.Key, kvp => kvp.Value),
                Id = activity.Id,
                ParentId = activity.ParentId,
                OperationName = activity.OperationName,
                StartTimeUtc = activity.StartTimeUtc,
                Duration = activity.Duration,
                SourceName = activity.Source.Name
            });
        }
    }
}
