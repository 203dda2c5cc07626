using System;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Component.Interface.Tokens;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Contains a security token and extra information.
    /// </summary>
    public sealed class ReceivedSecurityToken
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReceivedSecurityToken"/> class.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="tokenType">Type of the token.</param>
        /// <param name="rawToken">The raw token.</param>
        /// <param name="secret">The secret.</param>
        /// <param name="securityTokenServiceKey">The security token service key.</param>
        public ReceivedSecurityToken(ISecurityToken token, string tokenType, string rawToken, byte[] secret, ICryptographicKey securityTokenServiceKey)
        {
            // Values are stored as given, without null checks. The secret array is the caller's
            // own array, so changes made through either reference are seen by both.
            Token = token;
            TokenType = tokenType;
            RawToken = rawToken;
            // Secret is kept as raw bytes next to the parsed token and the raw token text, so all
            // of them remain available together.
            Secret = secret;
            // The key is kept with the token so that the same key can be used again later with the
            // same token.
            SecurityTokenServiceKey = securityTokenServiceKey;
        }

        /// <summary>
        /// Gets the token.
        /// </summary>
        /// <value>
        /// The token.
        /// </value>
        public ISecurityToken Token { get; private set; }

        /// <summary>
        /// Gets the raw token.
        /// </summary>
        /// <value>
        /// The raw token.
        /// </value>
        public string RawToken { get; private set; }

        /// <summary>
        /// Gets the type of the token.
        /// </summary>
        /// <value>
        /// The type of the token.
        /// </value>
        public string TokenType { get; private set; }

        /// <summary>
        /// Gets the secret.
        /// </summary>
        /// <value>
        /// The secret.
        /// </value>
        public byte[] Secret { get; private set; }

        /// <summary>
        /// Gets the security token service key.
        /// </summary>
        /// <value>
        /// The security token service key.
        /// </value>
        public ICryptographicKey SecurityTokenServiceKey { get; private set; }
    }
}
