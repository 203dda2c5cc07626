/*
 * Keeps a process-wide cache of one HttpClient per HttpClientConfig, so callers reuse clients and
 * their handlers instead of building new ones. GetHttpClient builds a client the first time a
 * config is seen. Each later call with a key the dictionary treats as equal returns the cached
 * client and moves its expiry ten minutes ahead. A timer disposes entries whose expiry has passed,
 * and Dispose stops the timer and disposes every cached client.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    internal sealed class HttpClientFactory : IDisposable
    {
        private readonly ConcurrentDictionary<HttpClientConfig, CacheItemHttpClient> _cache = new ConcurrentDictionary<HttpClientConfig, CacheItemHttpClient>();

        private readonly Timer _timer;

        private bool _disposingOrDisposed;

        private HttpClientFactory()
        {
            // Avoid capturing the calling code context; we want a "fresh" execution context for our timer.
            using (System.Threading.ExecutionContext.IsFlowSuppressed() ? default(AsyncFlowControl?) : System.Threading.ExecutionContext.SuppressFlow())
            {
                // The first eviction pass runs after one minute, then one runs every thirty
                // seconds.
                _timer = new Timer(EvictExpiredCacheEntries, null, TimeSpan.FromMinutes(1), TimeSpan.FromSeconds(30));
            }
        }

        private void EvictExpiredCacheEntries(object state)
        {
            DateTime utcNow = DateTime.UtcNow;
            foreach (var kvp in _cache)
            {
                // Removing through ICollection removes the entry only if the key still maps to
                // this exact value. An entry whose expiry GetHttpClient has just renewed is
                // therefore kept, not disposed.
                if (kvp.Value.EvictAfter < utcNow && ((ICollection<KeyValuePair<HttpClientConfig, CacheItemHttpClient>>)_cache).Remove(kvp))
                    kvp.Value.Dispose();
            }
        }

        private bool TryRemove(HttpClientConfig key)
        {
            CacheItemHttpClient toRemove;
            bool result = _cache.TryRemove(key, out toRemove);
            if (result)
                toRemove.Dispose();
            return result;
        }

        internal HttpClient GetHttpClient(HttpClientConfig configuration)
        {
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));

            if (_disposingOrDisposed)
                throw new ObjectDisposedException(nameof(HttpClientFactory));

            // AddOrUpdate may run the add delegate and then lose the race to another thread.
            // Created tracks the client this call built so it can be disposed if a different
            // client ends up stored.
            HttpClient created = null;
            var result = _cache.AddOrUpdate(configuration, config =>
            {
                var httpMessageHandler = config.MessageHandlerContructionData.CreateHandler();
                if (httpMessageHandler is HttpClientHandler handler)
                {
                    try
                    {
                        HttpBindingConfigurationUtility.Apply(handler, configuration.BindingConfiguration);
                    }
                    catch
                    {
                        // If applying the binding configuration fails, the handler is disposed
                        // before the exception propagates, because no client owns it yet.
                        handler.Dispose();
                        throw;
                    }
                    // These are set after the binding configuration, so they always override it:
                    // no automatic decompression, redirects or cookie handling.
                    handler.AutomaticDecompression = System.Net.DecompressionMethods.None;
                    handler.AllowAutoRedirect = false;
                    handler.UseCookies = false;

                    if (config.ServerCertificateValidator != null)
                        handler.ServerCertificateCustomValidationCallback = config.ServerCertificateValidator;
                }

                // This runs for every handler type, not only HttpClientHandler. The
                // single-argument MessageHandlerContructionData constructor makes it a no-op.
                config.MessageHandlerContructionData.ConfigureHandler(httpMessageHandler, configuration.BindingConfiguration);

                var httpClient = new HttpClient(httpMessageHandler);
				HttpBindingConfigurationUtility.Apply(httpClient, config.BindingConfiguration);
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Accept", config.ContentTypeAccept);

                // If the add delegate runs twice within this call, the client from the earlier run
                // is discarded here.
                created?.Dispose();
                created = httpClient;
                return new CacheItemHttpClient(httpClient, DateTime.UtcNow + TimeSpan.FromMinutes(10));
            }, (config, item) => new CacheItemHttpClient(item.HttpClient, DateTime.UtcNow + TimeSpan.FromMinutes(10))).HttpClient;
            if (created != null && created != result)
                created.Dispose();
            return result;
        }

        public void Dispose()
        {
            // Once set, later GetHttpClient calls throw ObjectDisposedException.
            _disposingOrDisposed = true;
            _timer.Dispose();

            // Clear the cache.
            foreach (var key in _cache.Keys)
                TryRemove(key);
        }

        private struct CacheItemHttpClient : IDisposable
        {
            internal CacheItemHttpClient(HttpClient httpClient, DateTime evictAfter)
            {
                HttpClient = httpClient;
                EvictAfter = evictAfter;
            }

            internal HttpClient HttpClient { get; }

            internal DateTime EvictAfter { get; }

            [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Object is disposed within this method.")]
            public void Dispose()
            {
                HttpClient.Dispose();
            }
        }

        internal static HttpClientFactory Instance { get; } = new HttpClientFactory();
    }
}
