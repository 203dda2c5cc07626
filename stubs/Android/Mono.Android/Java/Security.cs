// Stand-in for the java.security and javax.net.ssl types of Mono.Android that the app calls: trust managers over
// .NET's X509 chain building, and TLS contexts that hand their trust manager to the HTTP handler.
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Android.Runtime;

namespace Java.Security
{
    /// <summary>
    /// java.security.KeyStore (null stands for the system's trusted roots).
    /// </summary>
    public class KeyStore : Java.Lang.Object
    {
    }

    /// <summary>
    /// java.security.SecureRandom.
    /// </summary>
    public class SecureRandom : Java.Lang.Object
    {
    }

    /// <summary>
    /// java.security.GeneralSecurityException.
    /// </summary>
    public class GeneralSecurityException : Java.Lang.Exception
    {
        /// <summary>With a message.</summary>
        public GeneralSecurityException(string message) : base(message)
        {
        }
    }
}

namespace Java.Security.Cert
{
    /// <summary>
    /// java.security.cert.X509Certificate over its DER encoding.
    /// </summary>
    public class X509Certificate : Java.Lang.Object
    {
        private readonly byte[] _encoded;

        internal X509Certificate(byte[] encoded)
        {
            _encoded = encoded;
        }

        /// <summary>The DER encoding.</summary>
        public byte[] GetEncoded() => (byte[])_encoded.Clone();
    }

    /// <summary>
    /// java.security.cert.CertificateException: a chain that is not trusted.
    /// </summary>
    public class CertificateException : GeneralSecurityException
    {
        /// <summary>With a message.</summary>
        public CertificateException(string message) : base(message)
        {
        }
    }
}

namespace Javax.Net.Ssl
{
    /// <summary>
    /// javax.net.ssl.TrustManager.
    /// </summary>
    public interface ITrustManager : IJavaObject
    {
    }

    /// <summary>
    /// javax.net.ssl.KeyManager.
    /// </summary>
    public interface IKeyManager : IJavaObject
    {
    }

    /// <summary>
    /// javax.net.ssl.X509TrustManager: decides whether a certificate chain is trusted.
    /// </summary>
    public interface IX509TrustManager : ITrustManager
    {
        /// <summary>Throws CertificateException when a client chain is not trusted.</summary>
        void CheckClientTrusted(Java.Security.Cert.X509Certificate[] chain, string authType);

        /// <summary>Throws CertificateException when a server chain is not trusted.</summary>
        void CheckServerTrusted(Java.Security.Cert.X509Certificate[] chain, string authType);

        /// <summary>The accepted issuers.</summary>
        Java.Security.Cert.X509Certificate[] GetAcceptedIssuers();
    }

    /// <summary>
    /// javax.net.ssl.X509ExtendedTrustManager.
    /// </summary>
    public abstract class X509ExtendedTrustManager : Java.Lang.Object, IX509TrustManager
    {
        /// <inheritdoc />
        public abstract void CheckClientTrusted(Java.Security.Cert.X509Certificate[] chain, string authType);

        /// <inheritdoc />
        public abstract void CheckServerTrusted(Java.Security.Cert.X509Certificate[] chain, string authType);

        /// <inheritdoc />
        public abstract Java.Security.Cert.X509Certificate[] GetAcceptedIssuers();
    }

    /// <summary>
    /// The platform's trust manager: a chain is trusted when .NET builds it up to a trusted root.
    /// </summary>
    internal sealed class SystemTrustManager : X509ExtendedTrustManager
    {
        public override void CheckClientTrusted(Java.Security.Cert.X509Certificate[] chain, string authType) => Check(chain);

        public override void CheckServerTrusted(Java.Security.Cert.X509Certificate[] chain, string authType) => Check(chain);

        public override Java.Security.Cert.X509Certificate[] GetAcceptedIssuers() => new Java.Security.Cert.X509Certificate[0];

        private static void Check(Java.Security.Cert.X509Certificate[] chain)
        {
            if (chain == null || chain.Length == 0)
            {
                throw new Java.Security.Cert.CertificateException("Empty certificate chain");
            }

            using (var builder = new X509Chain())
            {
                builder.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                foreach (var certificate in chain.Skip(1))
                {
                    builder.ChainPolicy.ExtraStore.Add(new X509Certificate2(certificate.GetEncoded()));
                }

                if (!builder.Build(new X509Certificate2(chain[0].GetEncoded())))
                {
                    throw new Java.Security.Cert.CertificateException("Trust anchor for certification path not found.");
                }
            }
        }
    }

    /// <summary>
    /// javax.net.ssl.TrustManagerFactory: gives the platform's trust manager.
    /// </summary>
    public sealed class TrustManagerFactory : Java.Lang.Object
    {
        private ITrustManager[] _trustManagers;

        private TrustManagerFactory()
        {
        }

        /// <summary>The default algorithm's name.</summary>
        public static string DefaultAlgorithm => "PKIX";

        /// <summary>A factory for the algorithm (only PKIX is known).</summary>
        public static TrustManagerFactory GetInstance(string algorithm)
        {
            if (algorithm != DefaultAlgorithm)
            {
                throw new Java.Security.GeneralSecurityException(algorithm + " TrustManagerFactory not available");
            }

            return new TrustManagerFactory();
        }

        /// <summary>Initialises with a key store; null means the system's trusted roots.</summary>
        public void Init(Java.Security.KeyStore keyStore)
        {
            _trustManagers = new ITrustManager[] { new SystemTrustManager() };
        }

        /// <summary>The trust managers, once initialised.</summary>
        public ITrustManager[] GetTrustManagers() => _trustManagers ?? throw new Java.Lang.IllegalStateException("TrustManagerFactory is not initialized");
    }

    /// <summary>
    /// javax.net.ssl.SSLContext: keeps the trust manager its sockets use (the first X509 one, as Java does).
    /// </summary>
    public sealed class SSLContext : Java.Lang.Object
    {
        private IX509TrustManager _trustManager;

        private SSLContext()
        {
        }

        /// <summary>A context for a TLS protocol.</summary>
        public static SSLContext GetInstance(string protocol)
        {
            if (!protocol.StartsWith("TLS", StringComparison.Ordinal))
            {
                throw new Java.Security.GeneralSecurityException(protocol + " SSLContext not available");
            }

            return new SSLContext();
        }

        /// <summary>Sets the key and trust managers; null trust managers mean the platform's.</summary>
        public void Init(IKeyManager[] km, ITrustManager[] tm, Java.Security.SecureRandom random)
        {
            _trustManager = tm?.OfType<IX509TrustManager>().FirstOrDefault() ?? new SystemTrustManager();
        }

        /// <summary>The socket factory of this context.</summary>
        public SSLSocketFactory SocketFactory => new SSLSocketFactory(_trustManager ?? throw new Java.Lang.IllegalStateException("SSLContext is not initialized"));
    }

    /// <summary>
    /// javax.net.ssl.SSLSocketFactory: makes sockets that check servers with its trust manager.
    /// </summary>
    public sealed class SSLSocketFactory : Java.Lang.Object
    {
        internal SSLSocketFactory(IX509TrustManager trustManager)
        {
            TrustManager = trustManager;
        }

        internal IX509TrustManager TrustManager { get; }
    }

    /// <summary>
    /// javax.net.ssl.HttpsURLConnection.
    /// </summary>
    public class HttpsURLConnection : Java.Net.HttpURLConnection
    {
        internal HttpsURLConnection(Java.Net.URL url) : base(url)
        {
        }
    }
}

namespace Xamarin.Android.Net
{
    using System.Net.Http;
    using System.Net.Security;

    /// <summary>
    /// Xamarin.Android's HTTP handler: a subclass may give its own TLS socket factory for a connection, whose trust
    /// manager then decides on the server's certificate chain instead of the platform's checks; it needs the device's network.
    /// </summary>
    public class AndroidClientHandler : HttpClientHandler
    {
        /// <summary>Creates the handler.</summary>
        public AndroidClientHandler()
        {
            ServerCertificateCustomValidationCallback = ValidateServerCertificate;
        }

        /// <summary>Sends the request over the device's network; without it, it fails as a connection that finds no host.</summary>
        protected override System.Threading.Tasks.Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken) =>
            global::Android.Net.DeviceNetwork.IsOn ? global::Android.Net.DeviceNetwork.Carry(() => base.SendAsync(request, cancellationToken))
                : System.Threading.Tasks.Task.FromException<HttpResponseMessage>(new HttpRequestException("Unable to resolve host \"" + request.RequestUri.Host + "\": No address associated with hostname"));

        /// <summary>The socket factory for an HTTPS connection; null keeps the platform's.</summary>
        protected virtual Javax.Net.Ssl.SSLSocketFactory ConfigureCustomSSLSocketFactory(Javax.Net.Ssl.HttpsURLConnection connection)
        {
            return null;
        }

        private bool ValidateServerCertificate(HttpRequestMessage request, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors errors)
        {
            var factory = ConfigureCustomSSLSocketFactory(new Javax.Net.Ssl.HttpsURLConnection(new Java.Net.URL(request.RequestUri.AbsoluteUri)));
            if (factory == null)
            {
                return errors == SslPolicyErrors.None;
            }

            var elements = chain?.ChainElements.Cast<X509ChainElement>().Select(element => element.Certificate).ToArray();
            var javaChain = (elements != null && elements.Length > 0 ? elements : new[] { certificate })
                .Select(item => new Java.Security.Cert.X509Certificate(item.RawData))
                .ToArray();
            try
            {
                factory.TrustManager.CheckServerTrusted(javaChain, "GENERIC");
            }
            catch (Java.Security.Cert.CertificateException)
            {
                return false;
            }

            // The trust manager replaces the chain check; the host name is still checked, as Java's verifier does.
            return (errors & SslPolicyErrors.RemoteCertificateNameMismatch) == 0;
        }
    }
}
