/*
 * Gives the Android HTTP handler an SSL socket factory that adds certificate pinning to the
 * platform's usual server checks. For each connection, the factory builds a trust manager bound to
 * that connection's URI. When a server must be checked, that manager reads the URI's pins from
 * CertificatePinningThumbprintStore. It then runs the platform default check. Finally it requires
 * that the SHA-1 hash of one chain certificate equals one pin.
 */
using System;
using System.Linq;
using System.Net.Http;

using Android.Runtime;

using Xamarin.Android.Net;

using Javax.Net.Ssl;

using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Component.Android.Connectivity {

	sealed class AndroidHttpClientHandler : AndroidClientHandler {

		private sealed class CustomX509ExtendedTrustManager : Java.Lang.Object, IX509TrustManager {
			private Func<byte[][]> _certificatePinningThumbprintsProvider;
			private IX509TrustManager _defaultTrustManager;

			public CustomX509ExtendedTrustManager(Func<byte[][]> certificatePinningThumbprintsProvider, IX509TrustManager defaultTrustManager) {
				// A thumbprint provider is required. The default trust manager may be null, and
				// then only the pin comparison applies.
				_certificatePinningThumbprintsProvider = certificatePinningThumbprintsProvider ?? throw new ArgumentNullException(nameof(certificatePinningThumbprintsProvider));
				_defaultTrustManager = defaultTrustManager;
			}

			public void CheckClientTrusted(Java.Security.Cert.X509Certificate[] chain, string authType) {
				throw new NotSupportedException();
			}

			public void CheckServerTrusted(Java.Security.Cert.X509Certificate[] chain, string authType) {
				// Pins are fetched again on every check, so a change in the store applies from the
				// next handshake on.
				var pinnedCertificateThumbprints = _certificatePinningThumbprintsProvider.Invoke();
				// With no pins (null), only the default check at the end runs.
				if (pinnedCertificateThumbprints != null) {
					if (_defaultTrustManager != null) {
						_defaultTrustManager.CheckServerTrusted(chain, authType);
					}
					foreach (var pinnedCertificateThumbprint in pinnedCertificateThumbprints) {
						foreach (var certificate in chain) {
							// Any single certificate in the chain matching any pin, by SHA-1 of
							// its encoded form, accepts the connection once the default checks pass.
							if (CryptographyUtilities.AreByteArraysEqual(CryptoServiceProvider.Instance.OpenHashAlgorithm(HashAlgorithmNames.Sha1).HashData(certificate.GetEncoded()), pinnedCertificateThumbprint)) {
								return;
							}
						}
					}
					// An empty pin list, or a chain with no match, ends here and rejects the
					// connection.
					throw new Java.Security.Cert.CertificateException("Certficate for pinning NOT found! There is possibly a MITM-attack going on. Please contact the helpdesk immediately!");
				}
				if (_defaultTrustManager != null) {
					_defaultTrustManager.CheckServerTrusted(chain, authType);
				}
			}

			public Java.Security.Cert.X509Certificate[] GetAcceptedIssuers() {
				return null;
			}
		}

		internal AndroidHttpClientHandler() {
		}

		protected override Javax.Net.Ssl.SSLSocketFactory ConfigureCustomSSLSocketFactory(Javax.Net.Ssl.HttpsURLConnection connection) {
			var trustManagerFactory = Javax.Net.Ssl.TrustManagerFactory.GetInstance(Javax.Net.Ssl.TrustManagerFactory.DefaultAlgorithm);
			trustManagerFactory.Init((Java.Security.KeyStore)null);
			// Takes the first extended X509 trust manager from the platform defaults, which were
			// set up with a null key store.
			var defaultTrustManager = trustManagerFactory.GetTrustManagers().FirstOrDefault(x => x is Javax.Net.Ssl.X509ExtendedTrustManager).JavaCast<Javax.Net.Ssl.X509ExtendedTrustManager>();

			var uri = new Uri(connection.URL.ToExternalForm());

			var pinningTrustManager = new CustomX509ExtendedTrustManager(() => {
				// The lookup's bool result is ignored. The out value is returned as it is, and a
				// null value turns pinning off for this URI.
				CertificatePinningThumbprintStore.Instance.TryGetThumbprints(uri, out byte[][] thumbprints);
				return thumbprints;
			}, defaultTrustManager);

			var sslContext = Javax.Net.Ssl.SSLContext.GetInstance("TLSv1.2");
			sslContext.Init(null, new Javax.Net.Ssl.ITrustManager[] { pinningTrustManager, defaultTrustManager }, null);
			return sslContext.SocketFactory;
		}
	}
}
