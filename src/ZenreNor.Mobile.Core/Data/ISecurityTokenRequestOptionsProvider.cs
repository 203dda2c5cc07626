namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.PlatformServices.Client.Connectivity;
    using ZenreNor.PlatformServices.Component.Interface.Cryptography;

    /// <summary>
    /// Defines a basic API for an object that can provide a SecurityTokenRequestOptions type.
    /// </summary>
    public interface ISecurityTokenRequestOptionsProvider
    {
        /// <summary>
        /// Options and key pair used when requesting a security token. PrivateKey and PublicKey are
        /// expected to belong together.
        /// </summary>
        SecurityTokenRequestOptions SecurityTokenRequestOptions { get; }

        ICryptographicKey PrivateKey { get; }

        ICryptographicKey PublicKey { get; }
    }
}
