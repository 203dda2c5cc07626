using System;
using ZenreNor.PlatformServices.Client.Tokens;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Component.Interface.Tokens;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Factory class for parsing security tokens.
    /// </summary>
    public static class ReceivedSecurityTokenParser
    {
        /// <summary>
        /// Parses a security token.
        /// </summary>
        /// <param name="tokenType">Type of the token.</param>
        /// <param name="rawToken">The raw token.</param>
        /// <param name="stsKey">The security token service key.</param>
        /// <param name="cryptoService">The cryptographic service.</param>
        /// <returns>The security token.</returns>
        /// <exception cref="NotSupportedException">No parser found for this token type.</exception>
        public static ISecurityToken ParseToken(string tokenType, string rawToken, ICryptographicKey stsKey, ICryptoService cryptoService)
        {
            // A registered parser always takes precedence, including for the JWT token type.
            if (!TokenParserServiceProvider.Instance.TryGetService(tokenType, out ITokenParserService service))
            {
                // JWT is the only type with a built-in fallback. Any other unregistered type
                // throws NotSupportedException.
                if (string.Equals(tokenType, "urn:ietf:params:oauth:token-type:jwt", StringComparison.Ordinal))
                    return new JwtTokenParser().ParseToken(rawToken, stsKey, cryptoService);

                throw new NotSupportedException(tokenType);
            }

            return service.ParseToken(rawToken, stsKey, cryptoService);
        }
    }
}
