namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    /// <summary>
    /// Crypto service options provider
    /// </summary>
    internal interface ICryptoServiceOptionsProvider
    {
        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>The options.</value>
        CryptoServiceOptions Options { get; }
    }
}
