/*
 * Collects application events from AppEventProvider into a queue of ClientLogItem objects and
 * uploads them in batches to the client log service from a background task. OnEventReceived runs
 * on the thread that raised the event: it filters and converts the event, appends it under the
 * _notify lock, and pulses when the queue reaches ItemSendThreshold. The send loop waits on the
 * same lock for that pulse or for SendInterval, takes a batch, and calls StoreClientLogAsync
 * through an action helper from the token provider. A token fault expires the token and retries
 * once, and any other failure makes the next batch drop Client Action Helper events. Dispose
 * unsubscribes, sets the stop flag, wakes the loop and waits for it to end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Logging;
using CSClientAppLog = ZenreNor.Logging.CSClientAppLog;
using CSPlatformServicesClientConnectivity = ZenreNor.Logging.CSPlatformServicesClientConnectivity;
using ZenreNor.PlatformServices.ClientLog.Contracts;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Component.Interface.AppEnvironment;
using ZenreNor.PlatformServices.Diagnostics;
using System.Threading;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.Diagnostics
{
    public sealed class ClientLogEventListenerOptions
    {
        /// <summary>
        /// Queue length at which a new event wakes the send loop early; below it, a batch goes out
        /// after SendInterval.
        /// </summary>
        public int ItemSendThreshold { get; set; } = 200;
        public TimeSpan SendInterval { get; set; } = TimeSpan.FromSeconds(3);
        public Func<AppEvent, bool> EventFilter { get; set; }
        /// <summary>
        /// Null means no cap. A value both caps each batch and, once the queue reaches it, skips
        /// the wait before sending.
        /// </summary>
        public int? MaximumItemsToSend { get; set; }

        /// <summary>
        /// Shallow copy: the EventFilter delegate is shared, but later changes to the caller's
        /// options object do not reach a listener that already cloned it.
        /// </summary>
        public ClientLogEventListenerOptions Clone()
        {
            return new ClientLogEventListenerOptions()
            {
                EventFilter = EventFilter,
                ItemSendThreshold = ItemSendThreshold,
                MaximumItemsToSend = MaximumItemsToSend,
                SendInterval = SendInterval
            };
        }
    }

    public sealed class ClientLogEventListener : IDisposable
    {
        private ClientActionHelperSettings _settings;
        private ServiceAccountTokenProvider _serviceAccountTokenProvider;
        private Task _sendThread;
        /// <summary>
        /// Volatile because Dispose sets it on another thread while both send loops poll it.
        /// </summary>
        private volatile bool _stop;
        /// <summary>
        /// Guards _toSend and is also the Monitor object that the send loop waits on and that
        /// producers and Dispose pulse.
        /// </summary>
        private readonly object _notify = new object();
        private List<ClientLogItem> _toSend = new List<ClientLogItem>();
        /// <summary>
        /// Written only by the send loop. It starts at NothingSend and changes only after a send
        /// attempt.
        /// </summary>
        private ClientLogEventListener.SendState _sendState;
        private ClientLogEventListenerOptions _options;

        private static int? _processId;

        #region Client Action Helper related code

        /// <summary>
        /// Filled once by the static constructor and only read afterwards; used to identify Client
        /// Action Helper events in the queue.
        /// </summary>
        private static HashSet<string> _clientActionHelperEventTags = new HashSet<string>();

        static ClientLogEventListener()
        {
            // Each tag is read from a throwaway instance of the event type created with an empty
            // message.
            _clientActionHelperEventTags.Add(new DebugEvent("").EventTag);
            _clientActionHelperEventTags.Add(new CSClientAppLog.FailedToSendClientAppLogEvent("").EventTag);
            _clientActionHelperEventTags.Add(new CSPlatformServicesClientConnectivity.RequestCompletedEvent("").EventTag);
            _clientActionHelperEventTags.Add(new CSPlatformServicesClientConnectivity.RequestFailedEvent("").EventTag);
        }

        #endregion Client Action Helper related code

        public static int ProcessId
        {
            get
            {
                //  Only used for logging: the process id is retrieved once and falls back to 0 when it cannot be read.
                if (_processId == null)
                {
                    try
                    {
                        // The using block disposes the Process object once its Id has been read.
                        using (var proc = System.Diagnostics.Process.GetCurrentProcess())
                            _processId = proc.Id;
                    }
                    catch (Exception ex)
                    {
                        CSClientAppLog.GetCurrentProcessFailedEvent.Log(ex.Message, ex);
                        _processId = 0;
                    }
                }
                return _processId.Value;
            }
        }
        
        /// <summary>
        /// Uses default options: threshold 200, a 3-second interval, no filter and no batch cap.
        /// </summary>
        public ClientLogEventListener(ServiceAccountTokenProvider serviceAccountTokenProvider, ClientActionHelperSettings settings)
        {
            _options = new ClientLogEventListenerOptions();

            // Clones the settings so that forcing the flags below does not change the caller's
            // settings object.
            _settings = settings != null ? settings.Clone() : new ClientActionHelperSettings();

            // The send loop detects failures and token faults only through exceptions caught
            // around StoreClientLogAsync.
            _settings.ThrowExceptions = true;
            _settings.LogServiceCalls = false;

            _settings.DisableExceptionLogging = true;
            _serviceAccountTokenProvider = serviceAccountTokenProvider;

            // Subscribes before the send task starts; events that arrive in between are only
            // queued.
            AppEventProvider.Instance.Subscribe(OnEventReceived);

            // Suppresses ExecutionContext flow while starting the task, so the long-running loop
            // does not capture the constructing caller's ambient context; if flow is already
            // suppressed, the using statement receives null and does nothing.
            using (ExecutionContext.IsFlowSuppressed() ? null : (IDisposable)ExecutionContext.SuppressFlow())
                _sendThread = Task.Run(SendThread);
        }

        public ClientLogEventListener(ServiceAccountTokenProvider serviceAccountTokenProvider,
                                      ClientActionHelperSettings settings,
                                      ClientLogEventListenerOptions options)
        {
            // Null options fall back to defaults; options that are supplied are cloned, so later
            // edits by the caller have no effect.
            _options = options?.Clone() ?? new ClientLogEventListenerOptions();

            _settings = settings != null ? settings.Clone() : new ClientActionHelperSettings();

            _settings.ThrowExceptions = true;
            _settings.LogServiceCalls = false;

            _settings.DisableExceptionLogging = true;
            _serviceAccountTokenProvider = serviceAccountTokenProvider;

            AppEventProvider.Instance.Subscribe(OnEventReceived);

            using (ExecutionContext.IsFlowSuppressed() ? null : (IDisposable)ExecutionContext.SuppressFlow())
                _sendThread = Task.Run(SendThread);
        }

        public void Dispose()
        {
            // Unsubscribes first so that no new items are queued while the loop shuts down.
            AppEventProvider.Instance.Unsubscribe(OnEventReceived);

            _stop = true;

            // Wakes the loop if it is in Monitor.Wait, so shutdown does not wait out the rest of
            // SendInterval.
            lock (_notify)
                Monitor.PulseAll(_notify);

            if (_sendThread != null)
            {
                // Blocks until the loop has finished its current batch, including any in-flight
                // send.
                _sendThread.Wait();
                _sendThread = null;
            }
        }

        /// <summary>
        /// Restarts the inner loop after any exception escapes it, logging the exception, until
        /// _stop is set.
        /// </summary>
        private async Task SendThread()
        {
            do
            {
                try
                {
                    await SendThreadInternal().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    CSClientAppLog.FailedToSendClientAppLogEvent.Log(ex.Message, ex);
                }
            } while (!_stop);
        }

        private bool IsClientActionHelperEvent(ClientLogItem item)
        {
            // Contained in the set means this is an event emitted for a Client Action Helper, prevents an recursive invokation bug
            return _clientActionHelperEventTags.Contains(item.Tag);
        }

        /// <summary>
        /// Each pass waits, moves a batch out of _toSend under the lock, and sends it outside the
        /// lock so producers are not blocked during the network call.
        /// </summary>
        private async Task SendThreadInternal()
        {
            do
            {
                ClientLogItem[] toSend;
                lock (_notify)
                {
                    // Waits unless the queue is non-empty and has reached the threshold or the
                    // cap. Example: threshold 200, cap 50, 60 queued means no wait; 30 queued
                    // means a wait of up to SendInterval.
                    if (_toSend.Count == 0 || (_toSend.Count < _options.ItemSendThreshold && (!_options.MaximumItemsToSend.HasValue || _toSend.Count < _options.MaximumItemsToSend.Value)))
                    {
                        Monitor.Wait(_notify, _options.SendInterval);
                    }

                    // Example: cap 2 and queue [helper event A, B, C, D]: A is removed and
                    // dropped, B and C are kept, the loop stops at two, and D stays queued.
                    if (_sendState == ClientLogEventListener.SendState.LastSendFailed)
                    {
                        // This code removes ClientActionHelper events when we have a failure, so we do not overwrite the valuable/important
                        // log events with loads of Client Action Helper log events.

                        List<ClientLogItem> toSendLocal = new List<ClientLogItem>();

                        for (int i = 0; (i < _toSend.Count && (!_options.MaximumItemsToSend.HasValue || toSendLocal.Count < _options.MaximumItemsToSend.Value)); i++)
                        {
                            ClientLogItem item = _toSend[i];

                            if (IsClientActionHelperEvent(item) == false)
                                toSendLocal.Add(item);

                            // Every visited item is removed, kept or not; i-- undoes the i++ so
                            // the next item, now at the same index, is read next.
                            _toSend.RemoveAt(i);
                            i--;
                        }

                        toSend = toSendLocal.ToArray();
                    }
                    else if (_options.MaximumItemsToSend.HasValue)
                    {
                        // Takes up to the cap from the front and removes exactly as many as were
                        // taken.
                        toSend = _toSend.Take(_options.MaximumItemsToSend.Value).ToArray();
                        _toSend.RemoveRange(0, toSend.Length);
                    }
                    else
                    {
                        toSend = _toSend.ToArray();
                        _toSend.Clear();
                    }
                }

                // With an empty batch nothing is sent, so _sendState keeps its previous value.
                if (toSend.Length > 0)
                {
                    bool firstRequest = true;
                    while (true)
                    {
                        try
                        {
                            // A new action helper is created for each attempt, so the retry after
                            // Expire goes through a fresh CreateActionHelper call.
                            await _serviceAccountTokenProvider.CreateActionHelper(_settings).Service<IClientLogServiceAsync>().
                                StoreClientLogAsync(toSend).ConfigureAwait(false);
                            _sendState = ClientLogEventListener.SendState.LastSendSuccessfully;
                        }
                        catch (Exception ex)
                        {
                            HttpConnectionProviderException httpEx = ex as HttpConnectionProviderException;
                            // Only a service fault of type CSTokenExceptionFault causes the token
                            // to be expired and the send retried.
                            if (httpEx?.ServiceFault is CSTokenExceptionFault)
                            {
                                _serviceAccountTokenProvider.Expire();
                                // A second token fault on the retry falls through and is handled
                                // like any other failure.
                                if (firstRequest)
                                {
                                    // retry only on token expiration if this was the first request
                                    firstRequest = false;
                                    continue;
                                }
                            }

                            // The failed batch is not put back in the queue; the next batch will
                            // skip Client Action Helper events.
                            _sendState = ClientLogEventListener.SendState.LastSendFailed;
                            CSClientAppLog.FailedToSendClientAppLogEvent.Log(ex.Message, ex);
                        }
                        // Ends the attempt loop after a success or after a failure that is not
                        // retried.
                        break;
                    }
                }
            } while (!_stop);
        }

        private void OnEventReceived(AppEvent e)
        {
            ITraceEvent traceEvent = e.Event;

            // Filtered-out events return before any item is built.
            if (_options.EventFilter != null && !_options.EventFilter(e))
                return;

            ClientLogItem item;
            // Events with an exception become ClientLogItemWithStackTrace and carry the formatted
            // exception text.
            if (traceEvent.Exception != null)
            {
                item = new ClientLogItemWithStackTrace();
                ((ClientLogItemWithStackTrace)item).StackTrace = TraceFormatter.FormatException(traceEvent.Exception);
            }
            else
                item = new ClientLogItem();

            item.IsZenreNorEvent = !e.IsExternalEvent;
            item.ClientCorrelationId = e.CorrelationId;
            item.Host = Environment.MachineName;

            var provider = AppEnvironmentProvider.Provider;
            // With no AppEnvironmentProvider, ProcessName is left unset.
            if (provider != null)
                item.ProcessName = provider.AppEnvironment.ProcessName;

            item.ProcessId = ProcessId;
            item.ThreadId = e.Event.ThreadId;
            item.Timestamp = DateTime.UtcNow;
            item.Level = traceEvent.Severity;

            try
            {
                item.LogMessage = traceEvent.ToShortString();
            }
            catch (Exception) { } //  ToShortString can throw an unhandled exception

            item.Tag = traceEvent.EventTag;

            item.ServiceRequestCorrelationId = e.ServiceRequestCorrelationId;
            item.Category = traceEvent.Category;

            // Items tagged "fsca" are built but return here before being queued, so they are never
            // sent.
            if (traceEvent.EventTag == "fsca")
                return;

            lock (_notify)
            {
                _toSend.Add(item);

                // Pulse wakes the waiting send loop once the queue reaches the threshold; below
                // the threshold, the loop's timed wait sends the items.
                if (_toSend.Count >= _options.ItemSendThreshold)
                    Monitor.Pulse(_notify);
            }
        }

        /// <summary>
        /// Only LastSendFailed changes how the next batch is taken; the other two values take the
        /// normal path.
        /// </summary>
        private enum SendState
        {
            NothingSend,
            LastSendSuccessfully,
            LastSendFailed,
        }
    }
}
