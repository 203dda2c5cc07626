/*
 * Generic token provider fixed to the "SelectPatientAuthentication" method id with no enrollment,
 * for SelectPatientCredentials.
 */
using ZenreNor.PlatformServices.Shared.Security.Credentials;

namespace ZenreNor.PlatformServices.Shared.Security.AuthenticationTokenProviders
{
    public sealed class SelectPatientAuthenticationTokenProvider : AuthenticationTokenProvider<SelectPatientCredentials>
    {
        public SelectPatientAuthenticationTokenProvider(SelectPatientCredentials credentials) : base("SelectPatientAuthentication", credentials) { }
    }
}
