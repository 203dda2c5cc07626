/*
 * Builds the SecurityTokenRequestOptions used when requesting a security token for this
 * application. The constructor imports the keys first, because it then copies PrivateKey into
 * AppKey and PublicKey into SecurityTokenServiceId. It also sets the application id, the audience
 * URI and a JWT token type. Finally it adds the root thumbprints that retrieved certificates are
 * validated against.
 */
using System;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core
{
	internal sealed class SecurityTokenRequestOptionsProvider : ISecurityTokenRequestOptionsProvider
	{
		internal SecurityTokenRequestOptionsProvider()
		{
			ConvertKeys();
			SecurityTokenRequestOptions = new SecurityTokenRequestOptions();
			SecurityTokenRequestOptions.AppId = ApplicationInfo.ApplicationId;
			SecurityTokenRequestOptions.AudienceUrl = ApplicationInfo.AudienceUri;
			SecurityTokenRequestOptions.AppKey = PrivateKey;
			SecurityTokenRequestOptions.SecurityTokenServiceId = PublicKey;
			SecurityTokenRequestOptions.TokenType = "urn:ietf:params:oauth:token-type:jwt";
			SecurityTokenRequestOptions.ValidateRootThumbprintForRetrievedCertificates.Add("354b78503437d30d2748d904c91acfdf5b603f49");
			SecurityTokenRequestOptions.ValidateRootThumbprintForRetrievedCertificates.Add("03666eb74e84942b5c746ce4c7d6bf0ec5cb62a9");
			SecurityTokenRequestOptions.ValidateRootThumbprintForRetrievedCertificates.Add("166ecd4f3c843de5e810b06819c69d69680a3630");
		}

		public SecurityTokenRequestOptions SecurityTokenRequestOptions { get; private set; }

		private void ConvertKeys()
		{
			//I'm assuming that the keys are not in use in any other stuff, so don't dispose them
			IAsymmetricKeyAlgorithmProvider asymmetricKeyAlgorithmProvider = CryptoServiceProvider.Instance.OpenAsymmetricAlgorithm(AsymmetricAlgorithmNames.RsaSignPkcs1Sha256);
			// Both keys are imported from Base64 text with the RSA PKCS#1 SHA-256 signing
			// provider. Malformed Base64 makes Convert.FromBase64String throw and aborts
			// construction.
			PrivateKey = asymmetricKeyAlgorithmProvider.ImportKeyPair(Convert.FromBase64String(ApplicationInfo.PrivateApplicationKey));
			// The public key is optional; without it, PublicKey stays null and so does
			// SecurityTokenServiceId.
			if (ApplicationInfo.PublicApplicationKey != null)
			{
				PublicKey = asymmetricKeyAlgorithmProvider.ImportPublicKey(Convert.FromBase64String(ApplicationInfo.PublicApplicationKey));
			}
		}

		public ICryptographicKey PrivateKey { get; private set; }
		public ICryptographicKey PublicKey { get; private set; }
	}
}
