/*
 * Process-wide map from action URI to OverviewType that ignores case. Registering the same URI
 * again overwrites the earlier type, and looking up an unregistered URI returns Unspecified.
 */
using System;
using System.Collections.Concurrent;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core
{
    internal static class OverviewTypeEngine
    {
        private static readonly ConcurrentDictionary<string, OverviewType> _store = new ConcurrentDictionary<string, OverviewType>(StringComparer.OrdinalIgnoreCase);

        internal static void RegisterOverviewType(string actionUri, OverviewType type)
        {
            _store[actionUri] = type;
        }

        internal static OverviewType GetOverviewType(string actionUri)
        {
            return !_store.TryGetValue(actionUri, out var result) ? OverviewType.Unspecified : result;
        }
    }
}
