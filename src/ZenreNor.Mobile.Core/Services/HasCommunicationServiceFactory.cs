/*
 * Builds communication services on demand. The constructor stores a connection-provider generator
 * and a crypto service, and each Create call passes those same two objects into a new
 * HasCommunicationService. The factory keeps no other state, so every service it creates shares
 * the generator and crypto service given here.
 */
namespace ZenreNor.Mobile.Core.Services
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.PlatformServices.Client.Connectivity;
    using ZenreNor.PlatformServices.Component.Interface.Cryptography;

    /// <summary>
    /// The <see cref="IHasCommunicationServiceFactory"/> implementation.
    /// </summary>
    [SuppressMessage("Usage", "CC0021:Use nameof", Justification = "Tool produces wrong suggestions.")]
    internal sealed class HasCommunicationServiceFactory : IHasCommunicationServiceFactory
    {
        private Func<ConnectionInfo, ClientActionHelperConnectionProvider> _connectionProviderGenerator;
        private ICryptoService _cryptoService;

        public HasCommunicationServiceFactory(Func<ConnectionInfo, ClientActionHelperConnectionProvider> connectionProviderGenerator, ICryptoService cryptoService)
        {
            _connectionProviderGenerator = connectionProviderGenerator;
            _cryptoService = cryptoService;
        }

        /// <summary>
        /// Creates an instance of a <see cref="IHasCommunicationService"/>.
        /// </summary>
        /// <returns>The <see cref="IHasCommunicationService"/>.</returns>
        public IHasCommunicationService Create()
        {
            // A new service is built on every call and nothing is cached, so a caller that wants
            // one shared instance must keep the result itself.
            return new HasCommunicationService(_connectionProviderGenerator, _cryptoService);
        }
    }
}
