namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Contains the <see cref="ClientActionHelperConnectionProvider"/>, <see cref="ClientActionHelperSettings"/> and <see cref="ClientActionHelperTokenProvider"/> to use.
    /// </summary>
    public sealed class ClientActionHelperConnectionInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientActionHelperConnectionInformation"/> class.
        /// </summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="tokenProvider">The token provider.</param>
        /// <param name="settings">The settings.</param>
        /// <exception cref="System.ArgumentNullException">connectionProvider</exception>
        public ClientActionHelperConnectionInformation(ClientActionHelperConnectionProvider connectionProvider, ClientActionHelperTokenProvider tokenProvider, ClientActionHelperSettings settings)
        {
            // Only the connection provider is required. The token provider and settings may be
            // null.
            ConnectionProvider = connectionProvider ?? throw new System.ArgumentNullException(nameof(connectionProvider));
            TokenProvider = tokenProvider;
            // A copy is stored, so later changes to the caller's settings object do not affect
            // this instance. Null settings stay null.
            Settings = settings?.Clone();
        }

        /// <summary>
        /// Gets the connection provider.
        /// </summary>
        /// <value>
        /// The connection provider.
        /// </value>
        public ClientActionHelperConnectionProvider ConnectionProvider { get; private set; }

        /// <summary>
        /// Gets the token provider.
        /// </summary>
        /// <value>
        /// The token provider.
        /// </value>
        public ClientActionHelperTokenProvider TokenProvider { get; private set; }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public ClientActionHelperSettings Settings { get; private set; }
    }
}
