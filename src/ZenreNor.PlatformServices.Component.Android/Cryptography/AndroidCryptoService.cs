/*
 * Gathers the cryptography pieces behind one object. It builds a single buffer helper and a single
 * engine, each given a reference back to this service. It passes itself to the static
 * OpenAlgorithm factories of the asymmetric, hash and symmetric providers, so they can read its
 * options. The parameterless constructor leaves the options null, which the symmetric provider
 * treats as logging off.
 */
using System;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Diagnostics;
namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
	public class AndroidCryptoService : ICryptoService, ICryptoServiceOptionsProvider
	{
		private readonly CryptographicBuffer _buffer;

		private readonly CryptographicEngine _engine;

		private readonly CryptoServiceOptions _options;

		CryptoServiceOptions ICryptoServiceOptionsProvider.Options => _options;

		public ICryptographicBuffer CryptographicBuffer => _buffer;

		public ICryptographicEngine CryptographicEngine => _engine;

		public AndroidCryptoService()
		{
			_buffer = new CryptographicBuffer(this);
			_engine = new CryptographicEngine(this);
		}

		public AndroidCryptoService(CryptoServiceOptions options)
		{
			if (options == null)
			{
				throw new ArgumentNullException("options");
			}
			// Copying means later changes to the caller's options object do not reach this service
			// or the providers it opens.
			_options = options.Clone();
			_buffer = new CryptographicBuffer(this);
			_engine = new CryptographicEngine(this);
		}

		public IAsymmetricKeyAlgorithmProvider OpenAsymmetricAlgorithm(string algorithm)
		{
			return AsymmetricKeyAlgorithmProvider.OpenAlgorithm(algorithm, this);
		}

		public IHashAlgorithmProvider OpenHashAlgorithm(string algorithm)
		{
			return HashAlgorithmProvider.OpenAlgorithm(algorithm, this);
		}

		public ISymmetricKeyAlgorithmProvider OpenSymmetricAlgorithm(string algorithm)
		{
			return SymmetricKeyAlgorithmProvider.OpenAlgorithm(algorithm, this);
		}

		public string GetVersion()
		{
			return NativeMethods.SSLeay_version(0);
		}
	}
}
