/*
 * Abstract source of security tokens with synchronous and asynchronous getters; the internal
 * constructor lets only types in this assembly derive from it.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Security;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public abstract class ClientActionHelperTokenProvider
    {
        public abstract ValueTask<TokenReferenceSecurityToken> GetSecurityTokenAsync();

        public abstract TokenReferenceSecurityToken GetSecurityToken();

        internal ClientActionHelperTokenProvider()
        {
        }
    }
}
