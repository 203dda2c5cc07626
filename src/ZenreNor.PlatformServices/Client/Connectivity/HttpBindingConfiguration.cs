using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Connectivity;


namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Provides connection-specific configuration for the <see cref="HttpConnectionProvider"/>.
    /// </summary>
    /// <remarks>
    /// When some properties of the <see cref="HttpBindingConfiguration"/> transform the binding object in incompatible ways (for example: SSL/TLS settings) existing <see cref="HttpConnectionProvider"/> objects will be invalidated and new instances will be created the next time a connection is requested. Invalidated <see cref="HttpConnectionProvider"/> instances are closed within a fixed time interval because existing stateful operations (sessions / PreAuthentication / Keep-Alives) might still rely on the older <see cref="HttpConnectionProvider"/> instances.
    /// </remarks>
    public sealed class HttpBindingConfiguration : BindingConfigurationBase<HttpBindingConfiguration>
    {
        /// <summary>
        /// Indicates that the <see cref="HttpConnectionProvider"/> should collect detailed performance data on the COM thread (default: false).
        /// </summary>
        /// <remarks>Enable this property if you really need detailed performance data on the physical connection as it will consume some resources to collect the data and it is not always correctly represented in low-latency architectures.</remarks>
        public bool EnablePerformanceLogging;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpBindingConfiguration"/> class.
        /// </summary>
        public HttpBindingConfiguration()
        {
            // Default configuration overrides also set options explictly to 2GB
            this.MaxRequestContentBufferSize = int.MaxValue;
            // int.MaxValue is used for both buffer sizes, which is 2147483647 bytes, just under 2
            // GB.
            this.MaxResponseContentBufferSize = int.MaxValue;
        }

        /// <summary>
        /// Creates the identifier for the setting object.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// All connection-setting properties that affect the connection life cycle are uniquely identified by a configuration identifier. Client objects use this configuration identfier to re-use existing connections. As such the configuration identifier must cover all possible combinations of client settings.
        /// </remarks>
        public override string CreateIdentifier()
        {
            // Every setting is appended in a fixed order, and unset values collapse to fixed
            // markers. Reference-typed settings contribute only their GetHashCode, so two distinct
            // proxies or credential objects with equal hash codes give the same identifier. A new
            // setting must be added here and in Clone.
            return
                GetValueAsId(this.SslProtocols) +
              (this.Proxy == null ? "NoProxy" : this.Proxy.GetHashCode().ToString(CultureInfo.InvariantCulture)) +
              GetValueAsId(this.PreAuthenticate) +
              GetValueAsId(this.MaxResponseHeadersLength) +
              GetValueAsId(this.MaxRequestContentBufferSize) +
              GetValueAsId(this.MaxConnectionsPerServer) +
              GetValueAsId(this.MaxAutomaticRedirections) +
              (this.DefaultProxyCredentials == null ? "NoDefaultProxyCredentials" : this.DefaultProxyCredentials.GetHashCode().ToString(CultureInfo.InvariantCulture)) +
              (this.Credentials == null ? "NoCredentials" : this.Credentials.GetHashCode().ToString(CultureInfo.InvariantCulture)) +
              GetValueAsId(this.ClientCertificateOptions) +
              GetValueAsId(this.CheckCertificateRevocationList) +
              GetValueAsId(this.UseDefaultCredentials) +
              GetValueAsId(this.UseProxy) +
              GetValueAsId(this.OperationTimeout) +
              GetValueAsId(this.MaxResponseContentBufferSize) +
              GetValueAsId(this.EnablePerformanceLogging) + // NOTE: the EnablePerformanceLogging member is a field
              GetValueAsId(this.ResponseDrainTimeout) +
              GetValueAsId(this.PooledConnectionLifetime) +
              GetValueAsId(this.PooledConnectionIdleTimeout) +
              GetValueAsId(this.MaxResponseDrainSize) +
              GetValueAsId(this.Expect100ContinueTimeout) +
              GetValueAsId(this.ConnectTimeout) +
              GetValueAsId(this.AllowRenegotiation) +
              GetValueAsId(this.CertificateRevocationCheckMode) +
              GetValueAsId(this.EncryptionPolicy) +
              GetValueAsId(this.HttpProtocols) +
              (this.AdditionalHeaders == null ? "NoAdditionalHeaders" : this.AdditionalHeaders.GetHashCode().ToString(CultureInfo.InvariantCulture)) +
              (this.AdditionalHeadersAsync == null ? "NoAdditionalHeadersAsync" : this.AdditionalHeadersAsync.GetHashCode().ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Clones the settings object.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// All client settings are immutable, so all change operations must operate on a copy of the current configuration instance. The copy operation <b>must</b> be a <i>deep-copy</i>. Sharing references with the original client setting object font work as changes might leak to the original instance or cause configurations to be(come) incoherent.
        /// </remarks>
        public override HttpBindingConfiguration Clone()
        {
            // Every property and the EnablePerformanceLogging field are copied one by one. Proxy,
            // credentials and the header delegates are copied as references, so the copy shares
            // those objects with the original.
            return new HttpBindingConfiguration
            {
                SslProtocols = this.SslProtocols,
                Proxy = this.Proxy,
                PreAuthenticate = this.PreAuthenticate,
                MaxResponseHeadersLength = this.MaxResponseHeadersLength,
                MaxRequestContentBufferSize = this.MaxRequestContentBufferSize,
                MaxConnectionsPerServer = this.MaxConnectionsPerServer,
                MaxAutomaticRedirections = this.MaxAutomaticRedirections,
                DefaultProxyCredentials = this.DefaultProxyCredentials,
                Credentials = this.Credentials,
                ClientCertificateOptions = this.ClientCertificateOptions,
                CheckCertificateRevocationList = this.CheckCertificateRevocationList,
                UseDefaultCredentials = this.UseDefaultCredentials,
                UseProxy = this.UseProxy,
                OperationTimeout = this.OperationTimeout,
                MaxResponseContentBufferSize = this.MaxResponseContentBufferSize,
                EnablePerformanceLogging = this.EnablePerformanceLogging,
                ResponseDrainTimeout = this.ResponseDrainTimeout,
                PooledConnectionLifetime = this.PooledConnectionLifetime,
                PooledConnectionIdleTimeout = this.PooledConnectionIdleTimeout,
                MaxResponseDrainSize = this.MaxResponseDrainSize,
                Expect100ContinueTimeout = this.Expect100ContinueTimeout,
                ConnectTimeout = this.ConnectTimeout,
                AllowRenegotiation = this.AllowRenegotiation,
                CertificateRevocationCheckMode = this.CertificateRevocationCheckMode,
                HttpProtocols = this.HttpProtocols,
                EncryptionPolicy = this.EncryptionPolicy,
                AdditionalHeaders = this.AdditionalHeaders,
                AdditionalHeadersAsync = this.AdditionalHeadersAsync
            };
        }

        /// <summary>
        /// Gets or sets the maximum size of the request content that is to be buffered in memory (this value does NOT speak about the <i>maximum size of a message payload</i>!!).
        /// </summary>
        public Int64? MaxRequestContentBufferSize { get; set; }

        /// <summary>
        /// Gets or sets the client certificate options.
        /// </summary>
        /// <value>
        /// The client certificate options.
        /// </value>
        public ClientCertificateOption? ClientCertificateOptions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the client should check the certificate revocation list.
        /// </summary>
        /// <value>
        /// <c>true</c> if the client should check the certificate revocation list; otherwise, <c>false</c>.
        /// </value>
        public Boolean? CheckCertificateRevocationList { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default credentials.
        /// </summary>
        /// <value>
        /// <c>true</c> to use default credentials (default); otherwise, <c>false</c>.
        /// </value>
        public Boolean? UseDefaultCredentials { get; set; }

        /// <summary>
        /// The maximum amount of time to wait for a response body to be completely drained when disposing. Note that this applies only to a HTTP/1.x connections.
        /// </summary>
        /// <value>
        /// The response drain timeout.
        /// </value>
        public TimeSpan? ResponseDrainTimeout { get; set; }

        /// <summary>
        /// Gets or sets the maximum length of time a pooled HTTP/1.x or HTTP/2 connection is allowed to live before it is retired.
        /// </summary>
        /// <value>
        /// The pooled connection lifetime.
        /// </value>
        public TimeSpan? PooledConnectionLifetime { get; set; }

        /// <summary>
        /// Gets or sets the maximum length of time a pooled HTTP/1.x or HTTP/2 connection is allowed to be idle to make sure we don't timeout the connection while it's on the shelve.
        /// </summary>
        /// <value>
        /// The pooled connection idle timeout.
        /// </value>
        public TimeSpan? PooledConnectionIdleTimeout { get; set; }

        /// <summary>
        /// The maximum size, in bytes, of the response body to drain when disposing. Note that this applies only to a HTTP/1.x connections.
        /// </summary>
        /// <value>
        /// The maximum size of the response drain.
        /// </value>
        public Int32? MaxResponseDrainSize { get; set; }

        /// <summary>
        /// Gets or sets the maximum amount of time to wait for the server to send back a &quot;100-continue&quot; response.
        /// </summary>
        /// <value>
        /// The expect100 continue timeout.
        /// </value>
        public TimeSpan? Expect100ContinueTimeout { get; set; }

        /// <summary>
        /// Gets or sets the maximum amount of time to wait for a connection to be established.
        /// </summary>
        /// <value>
        /// The connect timeout.
        /// </value>
        public TimeSpan? ConnectTimeout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether renegotiating SSL settings is permitted on the connection.
        /// </summary>
        /// <value>
        /// <c>true</c> if allow renegotiation; otherwise, <c>false</c>.
        /// </value>
        public Boolean? AllowRenegotiation { get; set; }

        /// <summary>
        /// Gets or sets the certificate revocation check mode.
        /// </summary>
        /// <value>
        /// The certificate revocation check mode.
        /// </value>
        public X509RevocationMode? CertificateRevocationCheckMode { get; set; }

        /// <summary>
        /// Gets or sets the protocol to use with the connection.
        /// </summary>
        public HttpProtocol? HttpProtocols { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether encryption is optional, required, or not permitted when using the default system protocol.
        /// </summary>
        public EncryptionPolicy? EncryptionPolicy { get; set; }

        /// <summary>
        /// Gets or sets the maximum size of the buffer that is to be used when de-serializing XML fragments into literal DataItem values (default: 2GB). This value does NOT speak about the maximum size of a message payload, but about the maximum size of one single Literal DataItem!
        /// </summary>
        public Int64? MaxResponseContentBufferSize { get; set; }

        /// <summary>
        /// Gets or sets the maximum amount of time a single HTTP request may EXECUTE (excluding DNS lookup, connection and user-interaction time. The default value is 101 seconds (this speak about the maximum single-case TIMEOUT for EXECUTING the HTTP operation ONLY, NOT the full roundtrip -> use Platform.Services.ClientContext.SendReceiveTimeout for that!).
        /// </summary>
        public System.TimeSpan? OperationTimeout { get; set; }

        /// <summary>
        /// Gets of sets the desired connection security protocol.
        /// </summary>
        public SslProtocols? SslProtocols { get; set; }

        /// <summary>
        /// Gets or sets the proxy.
        /// </summary>
        public IWebProxy Proxy { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether the Authorization header is sent with requests after a successful authentication.
        /// </summary>
        public Boolean? PreAuthenticate { get; set; }

        /// <summary>
        /// Gets or sets the maximum length for the response header.
        /// </summary>
        public Int32? MaxResponseHeadersLength { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of connections allowed per HTTP server.
        /// </summary>
        public Int32? MaxConnectionsPerServer { get; set; }

        /// <summary>
        /// Gets or sets the value that overrided <see cref="MaxAutomaticRedirections">Platform.Services.ClientContext.HttpSettingsCtx.MaxAutomaticRedirections</see> in the current client CONNECTION ONLY!
        /// </summary>
        public Int32? MaxAutomaticRedirections { get; set; }

        /// <summary>
        /// Gets or sets the default proxy credentials.
        /// </summary>
        public ICredentials DefaultProxyCredentials { get; set; }

        /// <summary>
        /// Gets or sets the credentials that were used to authenticate the outbound connection(s).
        /// </summary>
        public ICredentials Credentials { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether the <see cref="HttpConnectionProvider"/> should attempt to connect to a proxy server on the local network before connecting to the network resource. If you already locally cached the result for a network destination you may consider setting this to false as the additional lookup induces some overhead (default: true).
        /// </summary>
        public Boolean? UseProxy { get; set; }

        /// <summary>
        /// Gets or sets the function that provides the additional headers for the connection.
        /// </summary>
        /// <value>
        /// The additional headers.
        /// </value>
        public Func<KeyValuePair<string, string>[]> AdditionalHeaders { get; set; }

        /// <summary>
        /// Gets or sets the function to asynchronously retrieve additional HTTP headers for the connection.
        /// </summary>
        /// <value>
        /// The additional headers asynchronous.
        /// </value>
        public Func<ValueTask<KeyValuePair<string, string>[]>> AdditionalHeadersAsync { get; set; }
    }
}
