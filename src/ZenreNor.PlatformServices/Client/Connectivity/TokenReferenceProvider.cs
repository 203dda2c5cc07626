/*
 * Token provider that asks caller-supplied delegates for a token reference on every request, one
 * delegate for synchronous calls and one for asynchronous calls. Both delegates are required at
 * construction. A null token from either one makes the getter throw instead of wrapping null.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public sealed class TokenReferenceProvider : ClientActionHelperTokenProvider
    {
        private Func<TokenReference> _syncTokenProvider;
        private Func<ValueTask<TokenReference>> _asyncTokenProvider;

        public TokenReferenceProvider(Func<TokenReference> syncTokenProvider, Func<ValueTask<TokenReference>> asyncTokenProvider)
        {
            if (syncTokenProvider == null)
            {
                throw new ArgumentNullException(nameof(syncTokenProvider));
            }
            if (asyncTokenProvider == null)
            {
                throw new ArgumentNullException(nameof(asyncTokenProvider));
            }

            _syncTokenProvider = syncTokenProvider;
            _asyncTokenProvider = asyncTokenProvider;
        }

        public override async ValueTask<TokenReferenceSecurityToken> GetSecurityTokenAsync()
        {
            // ConfigureAwait(false) lets the continuation resume without the captured
            // synchronization context.
            var token = await _asyncTokenProvider().ConfigureAwait(false);
            // A null result counts as a provider failure; exceptions thrown by the delegate itself
            // pass through unchanged.
            if (token == null)
            {
                throw new InvalidOperationException("Token provider failure");
            }

            return new TokenReferenceSecurityToken(token);
        }

        public override TokenReferenceSecurityToken GetSecurityToken()
        {
            // The synchronous path uses only the sync delegate, so the two paths may return
            // different tokens; nothing checks that they agree.
            var token = _syncTokenProvider();
            if (token == null)
            {
                throw new InvalidOperationException("Token provider failure");
            }

            return new TokenReferenceSecurityToken(token);
        }
    }
}
