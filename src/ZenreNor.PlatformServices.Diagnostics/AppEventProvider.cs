/*
 * Sends trace events to subscribed callbacks through a single process-wide instance. Each Notify
 * or NotifyExternal call wraps the event in an AppEvent. Its correlation id comes from the
 * provider given to Initialize, and its request id is pulled from the event's text, its exception
 * or the ambient async context. Subscribers are kept in a copy-on-write list. Notification reads
 * it without a lock, while Subscribe and Unsubscribe swap in a new list under a lock.
 */
namespace ZenreNor.PlatformServices.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public sealed class AppEventProvider
    {
        private static readonly AppEventProvider _instance = new AppEventProvider();
        private readonly object _syncRoot = new object();
        private IClientCorrelationProvider _provider;

        private const string ClientCorrelationIdMatchText = "RequestId: ";

        /// <summary>
        /// A published list is never changed afterwards. A Notify that is already looping keeps its
        /// snapshot, so callbacks added or removed meanwhile take effect from the next
        /// notification.
        /// </summary>
        private volatile List<Action<AppEvent>> _callbacks = new List<Action<AppEvent>>();

        private AppEventProvider()
        {
        }

        public static AppEventProvider Instance => _instance;

        /// <summary>
        /// This can be called once per process; a second non-null provider throws. Passing null
        /// leaves the slot empty, so a later call still succeeds.
        /// </summary>
        public static void Initialize(IClientCorrelationProvider provider)
        {
            if (_instance._provider != null)
            {
                throw new InvalidOperationException("Client correlation provider is already set");
            }

            _instance._provider = provider;
        }

        public void Notify(ITraceEvent e)
        {
            // Before Initialize sets a provider, or when the provider returns nothing else,
            // CorrelationId is Guid.Empty.
            var appEvent = new AppEvent(e, _provider?.GetCorrelationId() ?? Guid.Empty, TryGetRequestId(e), false);

            foreach (Action<AppEvent> callback in _callbacks)
            {
                // A throwing callback is ignored so the remaining callbacks still run and the
                // logging caller never sees subscriber failures.
                try
                {
                    callback(appEvent);
                }
                catch
                {
                }
            }
        }

        public void NotifyExternal(ITraceEvent e)
        {
            // This matches Notify except that IsExternalEvent is set to true.
            var appEvent = new AppEvent(e, _provider?.GetCorrelationId() ?? Guid.Empty, TryGetRequestId(e), true);

            foreach (Action<AppEvent> callback in _callbacks)
            {
                try
                {
                    callback(appEvent);
                }
                catch
                {
                }
            }
        }

        public void Subscribe(Action<AppEvent> callback)
        {
            lock (_syncRoot)
            {
                // The list is copied rather than changed in place, so enumerations already running
                // are not disturbed. Adding the same delegate twice means it is called twice per
                // event.
                var newList = new List<Action<AppEvent>>();
                foreach (Action<AppEvent> cb in _callbacks)
                {
                    newList.Add(cb);
                }

                newList.Add(callback);
                Interlocked.MemoryBarrier();
                _callbacks = newList;
            }
        }

        public void Unsubscribe(Action<AppEvent> callback)
        {
            lock (_syncRoot)
            {
                var newList = new List<Action<AppEvent>>();
                foreach (Action<AppEvent> cb in _callbacks)
                {
                    // Delegate equality compares target and method, so every equal entry is
                    // removed, including duplicates. A delegate that was never subscribed leaves
                    // the list unchanged.
                    if (cb != callback)
                    {
                        newList.Add(cb);
                    }
                }

                Interlocked.MemoryBarrier();
                _callbacks = newList;
            }
        }

        public static Guid TryGetRequestId(ITraceEvent item)
        {
            // For these two tags the id is read from the trace text. If no Guid is found there,
            // the method skips the exception check and goes straight to the ambient id.
            if (item.EventTag == "crca" || item.EventTag == "crfa")
            {
                var text = item.ToTraceString();
                int pos1 = text.IndexOf(ClientCorrelationIdMatchText);
                if (pos1 >= 0)
                {
                    // The id is whatever lies between "RequestId: " and the next '.'. For example,
                    // "x RequestId: G. y" yields G only when G parses as a Guid.
                    int pos2 = text.IndexOf('.',  pos1 + ClientCorrelationIdMatchText.Length);                        
                    if (pos2 >= 0 &&
                        Guid.TryParse(
                            text.Substring(pos1 + ClientCorrelationIdMatchText.Length, pos2 - pos1 - ClientCorrelationIdMatchText.Length),
                            out var result))
                    {
                        return result;
                    }
                }
            }
            else
            {
                // This is something else, must be an error or exception
                if (item.Exception is IClientCorrelationProvider correlationException)
                {
                    return correlationException.GetCorrelationId();
                }
            }

            // This is the async-local id, which is Guid.Empty when nothing set it in the current
            // flow.
            return ClientCorrelationInspector.CurrentCorrelationId;
        }
    }
}
