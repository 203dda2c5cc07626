using System;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Everything needed to build an <see cref="HttpClient"/> for a connection provider. Instances
    /// compare by value, so providers with the same settings share one cached client in
    /// <see cref="HttpClientFactory"/>.
    /// </summary>
    internal sealed class HttpClientConfig
    {
        /// <summary>
        /// Taken once here from the binding configuration, which the provider owns as a private
        /// copy and never changes afterwards.
        /// </summary>
        private readonly string _bindingIdentifier;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpClientConfig"/> class.
        /// </summary>
        /// <param name="bindingConfiguration">The binding configuration applied to the handler and client.</param>
        /// <param name="serverCertificateValidator">The server certificate callback, or null for the platform's validation.</param>
        /// <param name="messageHandlerContructionData">Creates and configures the message handler.</param>
        /// <param name="contentTypeAccept">The value of the Accept request header.</param>
        public HttpClientConfig(HttpBindingConfiguration bindingConfiguration, Func<HttpRequestMessage, X509Certificate2, X509Chain, SslPolicyErrors, bool> serverCertificateValidator, MessageHandlerContructionData messageHandlerContructionData, string contentTypeAccept)
        {
            BindingConfiguration = bindingConfiguration ?? throw new ArgumentNullException(nameof(bindingConfiguration));
            ServerCertificateValidator = serverCertificateValidator;
            MessageHandlerContructionData = messageHandlerContructionData;
            ContentTypeAccept = contentTypeAccept;
            _bindingIdentifier = bindingConfiguration.CreateIdentifier();
        }

        /// <summary>
        /// Gets the binding configuration.
        /// </summary>
        public HttpBindingConfiguration BindingConfiguration { get; }

        /// <summary>
        /// Gets the server certificate validation callback, or null.
        /// </summary>
        public Func<HttpRequestMessage, X509Certificate2, X509Chain, SslPolicyErrors, bool> ServerCertificateValidator { get; }

        /// <summary>
        /// Gets the data used to construct the message handler.
        /// </summary>
        public MessageHandlerContructionData MessageHandlerContructionData { get; }

        /// <summary>
        /// Gets the value of the Accept request header.
        /// </summary>
        public string ContentTypeAccept { get; }

        /// <summary>
        /// Equal when the binding identifiers, callbacks, handler construction data and accepted
        /// content type are all equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is HttpClientConfig other
                   && string.Equals(_bindingIdentifier, other._bindingIdentifier, StringComparison.Ordinal)
                   && Equals(ServerCertificateValidator, other.ServerCertificateValidator)
                   && MessageHandlerContructionData.Equals(other.MessageHandlerContructionData)
                   && string.Equals(ContentTypeAccept, other.ContentTypeAccept, StringComparison.Ordinal);
        }

        /// <summary>
        /// Combines the hashes of the members that <see cref="Equals(object)"/> compares.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.Ordinal.GetHashCode(_bindingIdentifier)
                   ^ (ServerCertificateValidator?.GetHashCode() ?? 0)
                   ^ MessageHandlerContructionData.GetHashCode()
                   ^ (ContentTypeAccept == null ? 0 : StringComparer.Ordinal.GetHashCode(ContentTypeAccept));
        }
    }
}
