/*
 * Holds the algorithm names CngKey accepts, and each ECDH and ECDSA name selects one of the P256,
 * P384 or P521 curves and its own blob prefix.
 */
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;

namespace ZenreNor.PlatformServices.Component.Cryptography.Interface
{
	public static class CngAlgorithm
	{
		/// <summary>
		/// CngKey compares these strings by value, so the text itself identifies the algorithm.
		/// </summary>
		public static string ECDiffieHellmanP256 = "ECDH_P256";
		public static string ECDiffieHellmanP384 = "ECDH_P384";
		public static string ECDiffieHellmanP521 = "ECDH_P521";
		public static string ECDsaP256 = "ECDSA_P256";
		public static string ECDsaP384 = "ECDSA_P384";
		public static string ECDsaP521 = "ECDSA_P521";
	}
}
