/*
 * Supports only the AesCbcPkcs7 algorithm name: OpenAlgorithm rejects any other name.
 * CreateSymmetricKey accepts key material only when its bit length is a size the platform AES
 * provider reports as legal, and wraps it in an AesKey. Performance logging is read once from the
 * owning service's options at construction. When it is on, each key creation is timed and logged
 * with the algorithm, the key byte count and the elapsed milliseconds.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Security.Cryptography;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.Logging.CSComponentPerformance;
namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
	public class SymmetricKeyAlgorithmProvider : ISymmetricKeyAlgorithmProvider
	{
		private readonly ICryptoService _cryptoService;

		private readonly string _algorithm;

		private readonly bool _performanceLog;

		public string AlgorithmName => _algorithm;

		public SymmetricKeyAlgorithmProvider(ICryptoService cryptoService, string algorithm)
		{
			_cryptoService = cryptoService;
			_algorithm = algorithm;
			// A service that exposes no options, or exposes null options, leaves logging off.
			if (cryptoService is ICryptoServiceOptionsProvider cryptoServiceOptionsProvider)
			{
				_performanceLog = cryptoServiceOptionsProvider.Options != null && cryptoServiceOptionsProvider.Options.EnablePerformanceLogging;
			}
		}

		public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial)
		{
			Stopwatch stopwatch = null;
			if (_performanceLog)
			{
				stopwatch = new Stopwatch();
				stopwatch.Start();
			}
			ICryptographicKey cryptographicKey = null;
			using (AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider())
			{
				int num = keyMaterial.Length * 8;
				// A size matches when it equals either end of a legal range, or when stepping up
				// from MinSize by SkipSize lands on it. For example, 24 bytes is 192 bits, which a
				// range of 128 to 256 in steps of 64 reaches at 128 + 64.
				foreach (KeySizes legalKeySize in aesCryptoServiceProvider.LegalKeySizes)
				{
					if (legalKeySize.MinSize == num || legalKeySize.MaxSize == num)
					{
						cryptographicKey = new AesKey(keyMaterial, _algorithm);
						break;
					}
					if (legalKeySize.MinSize < num && legalKeySize.MaxSize > num)
					{
						for (int i = legalKeySize.MinSize + legalKeySize.SkipSize; i < legalKeySize.MaxSize; i += legalKeySize.SkipSize)
						{
							if (i == num)
							{
								cryptographicKey = new AesKey(keyMaterial, _algorithm);
								break;
							}
						}
						if (cryptographicKey != null)
						{
							break;
						}
					}
				}
			}
			// The time is logged even when no size matched, just before the exception below.
			if (_performanceLog)
			{
				stopwatch.Stop();
				CreateSymmetricKeyPerformanceEvent.Log(_algorithm, keyMaterial.Length.ToString(), stopwatch.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
			}
			return cryptographicKey ?? throw new ArgumentException("Key material has an unexpected length");
		}

		public static ISymmetricKeyAlgorithmProvider OpenAlgorithm(string algorithm, ICryptoService cryptoService)
		{
			if (string.Equals(algorithm, SymmetricAlgorithmNames.AesCbcPkcs7, StringComparison.Ordinal))
			{
				return new SymmetricKeyAlgorithmProvider(cryptoService, algorithm);
			}
			throw new NotSupportedException("Symmetric algorithm '" + algorithm + "' is not supported");
		}
	}
}
