using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using ZenreNor.MacAllan;
using ZenreNor.Mobile.Analytics.Repositories;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Authentication.Messages;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Navigation;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Analytics.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Analytics
{

    /// <summary>
    /// Defines an object that can be used to process traces recorded while using a mobile application,
    /// resulting in performance logging entries created on the HiX server.
    /// </summary>
    public sealed class Analyzer : IDisposable
    {

        /// <summary>
        /// This default flush timeout (which is used when the <see cref="Initialize()"/> method is called) indicates how long it should take before the analyzer automatically flushes its performance list to the server.
        /// </summary>
        private static readonly TimeSpan DefaultFlushTimeout = TimeSpan.FromMinutes(1);

        /// <summary>
        /// This default trace timeout indicates how long it should take before an unfinished trace is logged as unresponsive to the server.
        /// </summary>
        private static readonly TimeSpan DefaultTraceTimeout = TimeSpan.FromSeconds(3);

        /// <summary>
        /// The identifier of the last flush action in a session.
        /// </summary>
        private int _flushId;

        /// <summary>
        /// A collection of action traces that have not yet been flushed.
        /// </summary>
        private readonly List<ActionTrace> _actionTraces = new List<ActionTrace>();

        /// <summary>
        /// A timer that reminds the service to send the current performance list every so many seconds, in order not to slow down individual traces too much.
        /// </summary>
        private readonly Timer _flushTimer;

        /// <summary>
        /// An object that keeps track of general information about the current model, such as version information or (counts of specific types of) definitions that are present.
        /// </summary>
        private readonly ModelInfo _modelInfo;

        /// <summary>
        /// A reference to the server session object that all following action measurements are added to.
        /// </summary>
        private HiXObjectReference _sessionId;

        /// <summary>
        /// This timeout indicates how long it should take before an unfinished trace is logged as unresponsive to the server.
        /// </summary>
        private readonly TimeSpan _traceTimeout;

        /// <summary>
        /// Occurs when a new session is created.
        /// </summary>
        internal event Action SessionCreated;

        /// <summary>
        /// Occurs when a new trace is added to this the single static instance of this class.
        /// </summary>
        /// <remarks>
        /// Although this class monitors all traces, it will only forward those traces associated with actions.
        /// </remarks>
        internal event Action<Trace> TraceAdded;

        /// <summary>
        /// Occurs when a new trace occuring during an analyzer's lifetime times out.
        /// </summary>
        /// <remarks>
        /// Although this class monitors all traces, it will only forward those traces associated with actions.
        /// </remarks>
        internal event Action<Trace> TraceTimedOut;

        /// <summary>
        /// Occurs when a flush of all relevant traces is performed.
        /// </summary>
        internal event Action TracesFlushed;

        /// <summary>
        /// Occurs when the performance list has been created.
        /// </summary>
        internal event EventHandler<ActionMeasurementsCreatedEventArgs> ActionMeasurementsCreated;

        /// <summary>
        /// Initializes a new instance of the <see cref="Analyzer"/> class
        /// with the specified flush timeout, trace timeout, and model info, respectively.
        /// </summary>
        /// <param name="flushTimeout">The timeout used for flushing the current performance list to the server.</param>
        /// <param name="traceTimeout">The timeout that should be used for tracing.</param>
        /// <param name="modelInfo">The object that keeps track of model information such as model type.</param>
        internal Analyzer(TimeSpan flushTimeout, TimeSpan traceTimeout, ModelInfo modelInfo)
        {
            if (flushTimeout > TimeSpan.Zero)
            {
                // The timer fires every flushTimeout; a zero or negative value disables automatic
                // flushing, leaving only pause and log-off flushes.
                _flushTimer = new Timer(_ =>
                {
                    OnFlushRequested();
                }, null, flushTimeout, flushTimeout);
            }

            _modelInfo = modelInfo ?? throw new ArgumentNullException(nameof(modelInfo));
            _traceTimeout = traceTimeout;

            // Listen for messages indicating authentication completes so that a new ‘real’ (authenticated) session can be created.
            var messagingService = ServiceLocator.Default.GetService<IMessagingService>();

            messagingService.Subscribe<AuthenticationCompleteMessage>(this, _ =>
            {
                OnSessionRequested();
            });

            // Listen for a message indicating the current user is logging off so that the current session can be finished and a new one prepared to start.
            messagingService.Subscribe<UserLoggingOffMessage>(this, msg =>
            {
                // The flush runs as work the log-off waits for, so the session's last measurements
                // go out before the user is gone.
                msg.WorkBeforeLoggingOff.Add(Task.Run(FlushAndResetAsync));
            });

            // Listen for a message indicating that the app is being put in the background so that traces still in the list can be sent to the server.
            messagingService.Subscribe<AppPausingMessage>(this, _ =>
            {
                // Pausing while another intent starts does not flush.
                if (!ApplicationInfo.IntentStarting)
                {
                    OnFlushRequested();
                }
            });

            Trace.Started += OnTraceStarted;
            Trace.Stopped += OnTraceStopped;
        }

        /// <summary>
        /// Gets the default instance of the analyzer currently being used.
        /// This instance will be automatically flushing its traces every 1 minute.
        /// </summary>
        internal static Analyzer Instance { get; private set; }

        /// <summary>
        /// Initializes the the mobile library analysis framework.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This must be called as soon as possible in your application, preferably from a
        /// platform-specific piece of code, e.g. AppDelegate or MainActivity.
        /// </para>
        /// </remarks>
        public static void Initialize()
        {
            Initialize(DefaultFlushTimeout);
        }

        /// <summary>
        /// Initializes the the mobile library analysis framework.
        /// </summary>
        /// <param name="flushTimeout">The flush timeout to use for the <see cref="Instance"/> analyzer.</param>
        public static void Initialize(TimeSpan flushTimeout)
        {
            (Instance as IDisposable)?.Dispose();
            Instance = new Analyzer(flushTimeout, DefaultTraceTimeout, new ModelInfo());
        }

        /// <summary>
        /// Releases all resources managed by this class.
        /// </summary>
        void IDisposable.Dispose()
        {
            // The timer exists only when a positive flush timeout was given.
            _flushTimer?.Dispose();

            var messagingService = ServiceLocator.Default.GetService<IMessagingService>();
            messagingService.Unsubscribe<AuthenticationCompleteMessage>(this);
            messagingService.Unsubscribe<UserLoggingOffMessage>(this);
            messagingService.Unsubscribe<AppPausingMessage>(this);

            Trace.Started -= OnTraceStarted;
            Trace.Stopped -= OnTraceStopped;
        }

        /// <summary>
        /// Adds the specified trace to the action trace list when it is an action trace without ancestor action traces.
        /// </summary>
        /// <param name="trace">The trace to add.</param>
        private async void OnTraceStarted(Trace trace)
        {
            // Only ActionTraces have their results reflected on the server (as Analytics.ActionMeasurements on a session).
            if (!(trace is ActionTrace actionTrace) || HasAncestorTraceOfType<ActionTrace>(actionTrace))
            {
                return;
            }

            TraceAdded?.Invoke(trace);

            lock (_actionTraces)
            {
                _actionTraces.Add(actionTrace);
            }

            // A zero trace timeout disables the unresponsive check; otherwise a trace still
            // incomplete after the delay is reported once.
            if (_traceTimeout > TimeSpan.Zero && trace.Status != TraceStatus.Completed)
            {
                await Task.Delay(_traceTimeout).ConfigureAwait(false);

                if (trace.Status != TraceStatus.Completed)
                {
                    OnTraceTimeout(trace);
                }
            }
        }

        /// <summary>
        /// Handles a trace that has stopped.
        /// </summary>
        /// <param name="trace">The trace that had stopped.</param>
        private void OnTraceStopped(Trace trace)
        {
        }

        /// <summary>
        /// Notifies listeners that the specified trace has timed out.
        /// </summary>
        /// <param name="trace">The trace that has timed out.</param>
        private void OnTraceTimeout(Trace trace)
        {
            TraceTimedOut?.Invoke(trace);
        }

        /// <summary>
        /// Creates and assigns a new session to the analyzer.
        /// </summary>
        private async void OnSessionRequested()
        {
            // Raised before the request, so listeners are notified even when the session cannot be
            // created.
            SessionCreated?.Invoke();

            var request = CreateSessionData();

            try
            {
                var caller = SessionRepository.Instance.CreateSessionServiceCaller(request);

                // If the service request at hand returns false, it indicates that the referred service in not available.
                if (!await caller.IsAvailableAsync())
                {
                    return;
                }

                var result = await caller.ExecuteAsync();

                // Throw an exception when the service/method did not execute.
                if (!result.DidExecute)
                {
                    throw new Exception("Session could not be retrieved");
                }

                // Throw an exception when the service/method does return a void value.
                if (result.Result == null || result.Result.IsVoid)
                {
                    throw new Exception("Session cannot be null or void");
                }

                // The result of the service call returns the unique id of the server reference.
                _sessionId = result.Result;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the pausing of the app and flushes the current actions.
        /// </summary>
        private async void OnFlushRequested()
        {
            await OnFlushRequestedAsync();
        }

        /// <summary>
        /// Handles the flushing of the current actions.
        /// </summary>
        /// <returns>The appropriate task.</returns>
        private async Task OnFlushRequestedAsync()
        {
            TracesFlushed?.Invoke();

            // Without a session nothing is taken from the list, so traces recorded before sign-in
            // wait until a session exists.
            if (_sessionId == null)
            {
                return;
            }

            var intermediateActionTraces = new List<ActionTrace>();
            lock (_actionTraces)
            {
                // Removing inside the loop means stepping the index back, so the element shifted
                // into slot i is not skipped.
                for (int i = 0; i < _actionTraces.Count; i++)
                {
                    var actionTrace = _actionTraces[i];
                    // Traces whose descendants are still running stay in the list for a later
                    // flush instead of being measured with partial data.
                    if (IsTraceFullyCompleted(actionTrace))
                    {
                        intermediateActionTraces.Add(actionTrace);
                        _actionTraces.RemoveAt(i--);
                    }
                }
            }

            try
            {
                var actionMeasurements = CreateActionMeasurements(intermediateActionTraces).ToArray();

                // Put a caller around the 'LogActionMeasurements' service method, providing the log call with the collection of action measurements.
                var caller = PerformanceLoggingRepository.Instance.LogActionMeasurementsServiceCaller(_sessionId, Interlocked.Increment(ref _flushId), actionMeasurements);

                // Notify listeners of the created action measurements.
                ActionMeasurementsCreated?.Invoke(this, new ActionMeasurementsCreatedEventArgs(actionMeasurements));

                // Service calls made while flushing are not traced themselves, so logging does not
                // create new traces to log.
                using (FlowTracer.Set(TraceLevel.Off))
                {
                    if (!await caller.IsAvailableAsync())
                    {
                        lock (_actionTraces)
                        {
                            _actionTraces.InsertRange(0, intermediateActionTraces);
                        }

                        return;
                    }

                    // Apply the actual service call that will store the set of action measurements on the server.
                    var result = await caller.ExecuteAsync();

                    if (!result.DidExecute)
                    {
                        throw new Exception("Flush failed to execute");
                    }
                }
            }
            catch (Exception)
            {
                lock (_actionTraces)
                {
                    _actionTraces.InsertRange(0, intermediateActionTraces);
                }
            }
        }

        /// <summary>
        /// Handles the ending of the current session by finishing all current actions by flushing and resetting the session and flush id.
        /// </summary>
        /// <returns>The appropriate task.</returns>
        private async Task FlushAndResetAsync()
        {
            // Flushing before clearing sends every fully completed trace to the current session;
            // only unfinished ones are discarded.
            await OnFlushRequestedAsync();

            lock (_actionTraces)
            {
                _actionTraces.Clear();
            }

            // Cleared after the flush so that flush still has the old session; the next
            // authentication creates a new one.
            _sessionId = null;
            _flushId = 0;
        }

        /// <summary>
        /// Provides a sequence of action measurements created from the traces specified.
        /// </summary>
        /// <param name="traces">The collection of traces to create a set of action measurements from.</param>
        /// <returns>The sequence of action measurements.</returns>
        private IEnumerable<ActionMeasurement> CreateActionMeasurements(IReadOnlyList<ActionTrace> traces)
        {
            return traces.Select(trace =>
            {
                // Get all the call, initialization and navigation traces.
                var callTraces = FlattenTracesOfType<CallTrace>(trace.Children).Where(t => t.IsCompleted).ToList();
                var initTraces = FlattenTracesOfType<InitializationTrace>(trace.Children).Where(t => t.IsCompleted).ToList();
                var navigationTraces = FlattenTracesOfType<NavigationTrace>(trace.Children).Where(t => t.IsCompleted).ToList();

                var singularDuration = GetSingularDurationFromTraces(callTraces);
                int rowCount = callTraces.Sum(GetRowCount);

                bool navigationMeasured = navigationTraces.Any();
                var duration = trace.Duration;

                var responsiveTime = duration;
                // Measurements with navigation extend duration to the latest moment any page
                // stayed responsive or finished initializing, because the root trace can stop
                // before its children.
                if (navigationMeasured)
                {
                    // Work out the correct duration, for root ancestor traces might end before their children.
                    responsiveTime += trace.ResponsiveTimeSinceStopped;
                    duration = responsiveTime;

                    // The Count check is always true here, since navigation was measured; Max
                    // would throw on an empty list.
                    var latestNavigationStopTime = navigationTraces.Count > 0 ? navigationTraces.Max(t => t.StopTime!.Value + t.ResponsiveTimeSinceStopped) : DateTime.MinValue;

                    if (latestNavigationStopTime - trace.StartTime!.Value > duration)
                    {
                        responsiveTime = latestNavigationStopTime - trace.StartTime!.Value;
                        duration = responsiveTime;
                    }

                    // Check if we have more recent data in the most recent navigational page, or in the most recent initialization.
                    var mostRecentStopDate = new[]
                    {
                        initTraces.Count > 0 ? initTraces.Max(t => t.StopTime!.Value) : DateTime.MinValue,
                        latestNavigationStopTime
                    }.Max();
                    // Only duration is extended by initialization; responsive time stops at
                    // navigation.
                    if (mostRecentStopDate - trace.StartTime!.Value > duration)
                    {
                        duration = mostRecentStopDate - trace.StartTime!.Value;
                    }
                }
                else
                {
                    // Without navigation, duration grows only when a call outlives the action
                    // trace itself. Example: action 0–2 s with a call ending at 3 s gives 3 s.
                    var latestCallStopTime = callTraces.Count > 0 ? callTraces.Max(t => t.StopTime!.Value) : DateTime.MinValue;
                    if (latestCallStopTime > trace.StopTime!.Value)
                    {
                        duration = latestCallStopTime - trace.StartTime!.Value;
                    }
                }

                return new ActionMeasurement
                {
                    ActionLinkParameters = trace.ActionLinkStream,
                    Context = trace.ActionUri,
                    Duration = duration,
                    HadUserInterface = navigationMeasured,
                    IsFirstTime = trace.IsFirstTime,
                    IsStartup = !ApplicationInfo.AppIsInitialized,
                    IsSubAction = false,
                    MeasurementTimestamp = trace.StartTime!.Value.ToLocalTime(),
                    ProcessorTime = trace.ProcessorTime,
                    QueryCount = callTraces.Count,
                    ResponsiveTime = responsiveTime,
                    TotalQueryDuration = singularDuration,
                    TotalQueryRowCount = rowCount,
                    Trigger = null
                };
            });
        }

        private SessionData CreateSessionData()
        {
            var deviceInfo = ServiceLocator.Default.GetService<IDeviceInfo>();
            var versionRetriever =
                ServiceLocator.Default.GetService<IApplicationVersionRetriever>();

            return new SessionData
            {
                StartTimestamp = DateTime.Now,

                ApplicationName = ApplicationInfo.ApplicationId,
                FrontendVersion = versionRetriever.Version,
                Workstation = $"{deviceInfo.DevicePlatform}|{_modelInfo.GetModelName()}|{deviceInfo.UniqueDeviceId}",

                CpuName = deviceInfo.SystemArchitecture,
                CpuLogicalCores = 0,
                CpuPhysicalCores = 0,
                CpuMaxClockSpeedMhz = 0,
                MaxAddressableMemory = 0,
                MemTotalGb = 0.0,
                MemFreeGb = 0.0,
                MemVirtualGb = 0.0,
                MemVirtualFreeGb = 0.0
            };
        }

        /// <summary>
        /// Provides a sequence of all traces of the specified generic type in the specified collection.
        /// </summary>
        /// <param name="source">The collection of traces to search for traces of the specified type.</param>
        /// <returns>The specified sequence of traces that encapsulates and contains the matching results.</returns>
        private IEnumerable<T> FlattenTracesOfType<T>(IEnumerable<Trace> source) where T : Trace
        {
            // Recurses through all descendants, so a match nested anywhere below is returned,
            // including matches under another match.
            return source.OfType<T>().Concat(source.SelectMany(t => FlattenTracesOfType<T>(t.Children)));
        }

        /// <summary>
        /// Determines whether the specified trace contains an ancestor of the specified generic type.
        /// </summary>
        /// <param name="trace">The trace to determine whether it contains the specified ancestor type.</param>
        /// <typeparam name="T">The type of the ancestor to determine whether it's present in the specified trace.</typeparam>
        /// <returns>A value indicating if the specified trace has the specified ancestor type defined.</returns>
        private bool HasAncestorTraceOfType<T>(Trace trace) where T : Trace
        {
            return trace.Parent != null && (trace.Parent is T || HasAncestorTraceOfType<T>(trace.Parent));
        }

        /// <summary>
        /// Determines the number of rows in the result of the specified call trace.
        /// </summary>
        /// <param name="trace">The trace to retrieve the result row count from.</param>
        /// <returns>The number of result rows the specified trace contains.</returns>
        private int GetRowCount(Trace trace)
        {
            if (trace.Result == null)
            {
                return 0;
            }

            switch (trace.Result)
            {
                // Checked before the general collection cases so its own Count is used.
                case ExchangeCollection exchangeCollection:
                    return exchangeCollection.Count;
                case ICollection collection:
                    return collection.Count;
                case IEnumerable collection:
                    // A plain sequence is enumerated once to count it.
                    return collection.Cast<object>().Count();
                default:
                    // Any other non-null result counts as one row.
                    return 1;
            }
        }

        /// <summary>
        /// Determines the total duration as per <see cref="Trace.Duration"/> of the specified traces
        /// corrected for the situation where multiple traces span a period in "parallel".
        /// I.e. if 2 traces are fully running in parallel, the total duration is equal to 1 trace's duration.
        /// </summary>
        /// <param name="traces">The sequence of traces to create a singular duration approximation for.</param>
        /// <returns>The total amount of time elapsed while at least one trace was active.</returns>
        private static TimeSpan GetSingularDurationFromTraces(IEnumerable<Trace> traces)
        {
            // Ordering by start time, then longest first, makes any trace nested inside an earlier
            // one stop no later than it, so the skip below drops it entirely.
            var orderedTraces = traces.OrderBy(t => t.StartTime!.Value).ThenByDescending(t => t.Duration);

            var totalDuration = TimeSpan.Zero;

            Trace? lastTrace = null;

            foreach (var trace in orderedTraces)
            {
                // A trace that stops no later than the last counted one lies wholly inside time
                // already counted and adds nothing.
                if (lastTrace != null && trace.StopTime!.Value <= lastTrace.StopTime!.Value) continue;

                // Only the part past the last counted stop is added, capped at the trace's own
                // length when it starts after that stop. Example: traces 0–10 and 5–15 give 10 + 5
                // = 15; 0–10 and 12–15 give 10 + 3 = 13.
                totalDuration += lastTrace == null
                    ? trace.Duration
                    // ReSharper disable once PossibleInvalidOperationException
                    // By ordering by start time we know we don't have to count the overlapping time.
                    : TimeSpan.FromTicks(Math.Min((trace.StopTime!.Value - trace.StartTime!.Value).Ticks,
                        (trace.StopTime!.Value - lastTrace.StopTime!.Value).Ticks));

                lastTrace = trace;
            }

            return totalDuration;
        }

        /// <summary>
        /// Determines if the trace is completed and whether its children are fully completed recursively.
        /// </summary>
        /// <param name="trace">The trace that should have a full completion status.</param>
        /// <returns>Whether the specified trace and all its children completed fully.</returns>
        private static bool IsTraceFullyCompleted(Trace trace)
        {
            // Recurses through the whole subtree; one incomplete descendant holds back the root.
            return trace.IsCompleted && trace.Children.All(child => IsTraceFullyCompleted(child));
        }
    }
}
