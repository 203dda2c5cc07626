/*
 * Keeps process-wide maps from a URI to its registered connection provider and to its set of
 * registered thumbprint strings. Each writer takes _syncRoot, builds a new dictionary from the
 * current one plus the new entry, and replaces the static field after calling
 * CommonUtility.MemoryBarrier. Readers call TryGetValue on whichever dictionary the field holds,
 * without locking. A published dictionary, and each thumbprint set inside it, is never changed
 * afterwards, so a lookup sees either the old map or the new one. Lookups for a URI with nothing
 * registered throw KeyNotFoundException.
 */
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public static class AppConnectionProviderCatalog
    {
        private static readonly object _syncRoot = new object();
        /// <summary>
        /// Replaced whole on each registration, never modified in place, so the getter can read it
        /// without the lock.
        /// </summary>
        private static Dictionary<Uri, ClientActionHelperConnectionProvider> _connectionProviders = new Dictionary<Uri, ClientActionHelperConnectionProvider>();
        private static Dictionary<Uri, HashSet<string>> _connectionThumbprints = new Dictionary<Uri, HashSet<string>>();

        /// <summary>
        /// A second registration for the same URI throws, so a registered provider is never
        /// replaced.
        /// </summary>
        public static void RegisterConnectionProviderFor(Uri uri, ClientActionHelperConnectionProvider connectionProvider)
        {
            if (_connectionProviders.ContainsKey(uri))
                throw new Exception($"A connection provider is already registered for '{uri}'.");

            lock (_syncRoot)
            {
                // Copies the current map and adds the new entry to the copy, so readers holding
                // the old dictionary never see it change.
                Dictionary<Uri, ClientActionHelperConnectionProvider> connectionProviders = new Dictionary<Uri, ClientActionHelperConnectionProvider>();
                foreach (var item in _connectionProviders)
                    connectionProviders.Add(item.Key, item.Value);

                connectionProviders.Add(uri, connectionProvider);
                CommonUtility.MemoryBarrier();
                _connectionProviders = connectionProviders;
            }
        }

        public static void RegisterThumbprintFor(Uri uri, string thumbprint)
        {
            lock (_syncRoot)
            {
                HashSet<string> hashSet = null;
                // The set is case-insensitive, so registering "AB" after "ab" returns here without
                // publishing a new map.
                if (_connectionThumbprints.ContainsKey(uri))
                {
                    hashSet = _connectionThumbprints[uri];
                    if (hashSet.Contains(thumbprint))
                        return;
                }

                // Copies every other URI's entry; the entry for this URI is re-added below with a
                // new set.
                Dictionary<Uri, HashSet<string>> dictionary = new Dictionary<Uri, HashSet<string>>();
                foreach (var item in _connectionThumbprints)
                {
                    if (item.Key != uri)
                        dictionary.Add(item.Key, item.Value);
                }

                // Copies the existing set instead of adding to it, because readers may still be
                // enumerating the published one.
                if (hashSet != null)
                    hashSet = new HashSet<string>(hashSet, StringComparer.OrdinalIgnoreCase);
                else
                    hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                // Stored lower-cased, so GetThumbprintsFor returns lower-case values whatever case
                // was registered.
                hashSet.Add(thumbprint.ToLowerInvariant());
                dictionary.Add(uri, hashSet);
                CommonUtility.MemoryBarrier();
                _connectionThumbprints = dictionary;
            }
        }

        public static IEnumerable<string> GetThumbprintsFor(Uri uri)
        {
            if (!_connectionThumbprints.TryGetValue(uri, out HashSet<string> thumbprints))
                throw new KeyNotFoundException($"No thumbprint registered for '{uri}'.");

            // The array is a snapshot of the set as it was when this call read the map.
            return thumbprints.ToArray();
        }

        public static ClientActionHelperConnectionProvider GetConnectionProviderFor(Uri uri)
        {
            if (!_connectionProviders.TryGetValue(uri, out ClientActionHelperConnectionProvider provider))
                throw new KeyNotFoundException($"No provider registered for '{uri}'.");

            return provider;
        }
    }
}
