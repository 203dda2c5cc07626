/*
 * Copies the values set on an HttpBindingConfiguration onto an HttpClient and an
 * HttpClientHandler; the client overload takes the timeout and response buffer size, the handler
 * overload the TLS, proxy, credential, limit and certificate settings, so a caller needs both. A
 * setting is copied only when it has a value, meaning a non-null reference or a nullable with
 * HasValue, and an unset setting leaves the target's current value in place. The handler overload
 * then throws NotSupportedException for settings it cannot map, after the supported ones have
 * already been written.
 */
using System;
using System.Net.Http;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Provides helper methods for applying an <see cref="HttpBindingConfiguration"/> onto an <see cref="HttpClient"/> or <see cref="HttpClientHandler"/> instance.
    /// </summary>
    public static class HttpBindingConfigurationUtility
    {
        /// <summary>
        /// Applies an <see cref="HttpBindingConfiguration"/> configuration to an <see cref="HttpClient"/>.
        /// Note that you must apply settings to an <see cref="HttpClientHandler"/> instance as well.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="config">The configuration.</param>
        public static void Apply(HttpClient client, HttpBindingConfiguration config)
        {
            // HttpClient refuses changes to Timeout once it has started sending requests, so this
            // has to run before the client's first use; an unset value keeps the client's own
            // default.
            if (config.OperationTimeout.HasValue)
            {
                client.Timeout = config.OperationTimeout.Value;
            }

            // A new HttpBindingConfiguration starts this at int.MaxValue (2147483647), so this
            // branch runs unless the caller sets it to null; HttpClient rejects values at or below
            // zero and above int.MaxValue.
            if (config.MaxResponseContentBufferSize.HasValue)
            {
                client.MaxResponseContentBufferSize = config.MaxResponseContentBufferSize.Value;
            }
        }

        /// <summary>
        /// Applies an <see cref="HttpBindingConfiguration"/> configuration to an <see cref="HttpClientHandler"/>.
        /// Note that you must apply settings to an <see cref="HttpClient"/> instance as well.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="config">The configuration.</param>
        /// <exception cref="NotSupportedException">Is thrown when a setting is configured that the handler does not support.</exception>
        public static void Apply(HttpClientHandler request, HttpBindingConfiguration config)
        {
            if (config.SslProtocols.HasValue)
            {
                request.SslProtocols = config.SslProtocols.Value;
            }

            // Null means not configured, so a configuration can never clear a proxy already on the
            // handler; the same holds for both credential branches below.
            if (config.Proxy != null)
            {
                request.Proxy = config.Proxy;
            }

            if (config.PreAuthenticate.HasValue)
            {
                request.PreAuthenticate = config.PreAuthenticate.Value;
            }

            if (config.MaxResponseHeadersLength.HasValue)
            {
                request.MaxResponseHeadersLength = config.MaxResponseHeadersLength.Value;
            }

            if (config.MaxRequestContentBufferSize.HasValue)
            {
                // The configuration's constructor also sets this to int.MaxValue, so it is written
                // by default; the Int64 value is passed through without narrowing.
                request.MaxRequestContentBufferSize = config.MaxRequestContentBufferSize.Value;
            }

            if (config.MaxConnectionsPerServer.HasValue)
            {
                request.MaxConnectionsPerServer = config.MaxConnectionsPerServer.Value;
            }

            if (config.MaxAutomaticRedirections.HasValue)
            {
                request.MaxAutomaticRedirections = config.MaxAutomaticRedirections.Value;
            }

            if (config.DefaultProxyCredentials != null)
            {
                request.DefaultProxyCredentials = config.DefaultProxyCredentials;
            }

            if (config.Credentials != null)
            {
                request.Credentials = config.Credentials;
            }

            if (config.ClientCertificateOptions.HasValue)
            {
                request.ClientCertificateOptions = config.ClientCertificateOptions.Value;
            }

            if (config.CheckCertificateRevocationList.HasValue)
            {
                request.CheckCertificateRevocationList = config.CheckCertificateRevocationList.Value;
            }

            if (config.UseDefaultCredentials.HasValue)
            {
                request.UseDefaultCredentials = config.UseDefaultCredentials.Value;
            }

            if (config.UseProxy.HasValue)
            {
                request.UseProxy = config.UseProxy.Value;
            }

            // No setting checked from here on is mapped by this overload, so giving any of them a
            // value fails, and the exception names the first one found in this order; for example,
            // ConnectTimeout set to 5 seconds with the others null throws NotSupportedException
            // with the message ConnectTimeout.
            if (config.ResponseDrainTimeout.HasValue) throw new NotSupportedException(nameof(config.ResponseDrainTimeout));
            if (config.PooledConnectionLifetime.HasValue) throw new NotSupportedException(nameof(config.PooledConnectionLifetime));
            if (config.PooledConnectionIdleTimeout.HasValue) throw new NotSupportedException(nameof(config.PooledConnectionIdleTimeout));
            if (config.MaxResponseDrainSize.HasValue) throw new NotSupportedException(nameof(config.MaxResponseDrainSize));
            if (config.Expect100ContinueTimeout.HasValue) throw new NotSupportedException(nameof(config.Expect100ContinueTimeout));
            if (config.ConnectTimeout.HasValue) throw new NotSupportedException(nameof(config.ConnectTimeout));
            if (config.AllowRenegotiation.HasValue) throw new NotSupportedException(nameof(config.AllowRenegotiation));
            if (config.CertificateRevocationCheckMode.HasValue) throw new NotSupportedException(nameof(config.CertificateRevocationCheckMode));
            if (config.EncryptionPolicy.HasValue) throw new NotSupportedException(nameof(config.EncryptionPolicy));
            if (config.HttpProtocols.HasValue) throw new NotSupportedException(nameof(config.HttpProtocols));
        }
    }
}
