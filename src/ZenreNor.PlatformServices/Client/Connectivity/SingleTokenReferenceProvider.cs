/*
 * Token provider that always serves the same token reference, which is given once to the
 * constructor and rejected if null.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public sealed class SingleTokenReferenceProvider : ClientActionHelperTokenProvider
    {
        private TokenReference _token;

        public SingleTokenReferenceProvider(TokenReference token)
        {
            if (token == null)
            {
                throw new ArgumentNullException(nameof(token));
            }

            _token = token;
        }

        public override ValueTask<TokenReferenceSecurityToken> GetSecurityTokenAsync()
        {
            // Completes synchronously: the ValueTask wraps a result that is already built, so no
            // Task is allocated and awaiting it does not yield.
            return new ValueTask<TokenReferenceSecurityToken>(new TokenReferenceSecurityToken(_token));
        }

        public override TokenReferenceSecurityToken GetSecurityToken()
        {
            // Each call wraps the stored reference in a new TokenReferenceSecurityToken.
            return new TokenReferenceSecurityToken(_token);
        }
    }
}
