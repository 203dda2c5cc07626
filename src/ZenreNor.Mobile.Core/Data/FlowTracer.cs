using System;
using System.Collections.Concurrent;
using System.Reactive.Disposables;
using System.Threading;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents a type which encapsulates a flow tracing mechanism which can be used to
    /// start and end flow traces. It uses the <see cref="AsyncLocal{T}"/> mechanism to
    /// generate flows which are tracked during its entire execution path, including the asynchronous parts.
    /// </summary>
    internal static class FlowTracer
    {
        private static readonly ConcurrentDictionary<Type, AsyncLocal<object>> _store
            = new ConcurrentDictionary<Type, AsyncLocal<object>>();

        /// <summary>
        /// Sentinel that lets TryGet tell "never set" apart from a flow explicitly set to null.
        /// </summary>
        private static readonly object NullValue = new object();

        /// <summary>
        /// Initiates new flow which can be tracked through its entire execution path, including
        /// the asynchronous parts.
        /// </summary>
        /// <typeparam name="T">The type of the object which represents the started flow.</typeparam>
        /// <param name="data">The instance which represents the started flow.</param>
        /// <returns>An object which represents the end of the flow when is disposed.</returns>
        public static IDisposable Set<T>(T data)
        {
            // One async local per type, so flows of different types are tracked independently; the
            // slot starts as the sentinel.
            AsyncLocal<object> holder = _store.GetOrAdd(typeof(T), (_) => new AsyncLocal<object>() { Value = NullValue });
            var prev = holder.Value;
            holder.Value = data;
            // Disposing restores the previous value rather than clearing it, so nested flows
            // unwind in order; disposing out of order restores a stale value.
            return Disposable.Create(() => holder.Value = prev);
        }

        /// <summary>
        /// Attempts to collect the instance which represents a flow.
        /// </summary>
        /// <typeparam name="T">The type of the object which represents the flow.</typeparam>
        /// <param name="data">The instance which represents the flow.</param>
        /// <returns>A boolean value which indicates whether the instance could be collected.</returns>
        public static bool TryGet<T>(out T data)
        {
            // Fails for an unknown type, the unset sentinel, and a stored null, because null does
            // not match the type pattern.
            if (_store.TryGetValue(typeof(T), out AsyncLocal<object> holder)
                && (holder.Value != NullValue))
            {
                if (holder.Value is T value)
                {
                    data = value;
                    return true;
                }
            }

            data = default(T);
            return false;
        }
    }
}
