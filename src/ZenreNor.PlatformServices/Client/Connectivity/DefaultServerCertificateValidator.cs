/*
 * Exposes one shared instance through the static Default property; the class declares no other
 * members and holds no state.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    internal sealed class DefaultServerCertificateValidator
    {
        public static DefaultServerCertificateValidator Default { get; } = new DefaultServerCertificateValidator();
    }
}
