/*
 * Generates elliptic-curve key pairs with BouncyCastle and holds each one as a flat byte blob: a
 * four-byte prefix chosen by algorithm and key kind, a four-byte little-endian length, then X, Y
 * and, for private keys, D, each zero-padded to the same length. Create builds a private blob, and
 * Import accepts an existing blob after checking its total length, prefix and length field. Export
 * returns the blob or cuts it down to the public form. ToPrivateKey and ToPublicKey parse the blob
 * back into BouncyCastle parameters, using Algorithm to find the curve, so Algorithm,
 * HasPrivateKey and the blob must stay in step.
 */
using Org.BouncyCastle.asn1;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using System;
using System.Linq;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Component.Cryptography.Interface
{
	/// <summary>
	/// Export treats any value other than EccPrivateBlob as a request for the public blob.
	/// </summary>
	public enum CngKeyBlobFormat
	{
		EccPublicBlob = 0,
		EccPrivateBlob = 1
	}

	public sealed class CngKey
	{
		/// <summary>
		/// Laid out as Create writes it: its prefix and length field agree with Algorithm and
		/// HasPrivateKey, and X starts at offset 8.
		/// </summary>
		private byte[] _keyData;

		/// <summary>
		/// Private, so instances come only from Create and Import, which set the blob and both
		/// properties together.
		/// </summary>
		private CngKey()
		{ }

		/// <summary>
		/// Four-byte prefixes, one for each curve, algorithm and key kind; all twelve differ, which
		/// is how Import tells apart blobs of equal length.
		/// </summary>
		static readonly byte[] P256EcdsaPrivate = { 69, 67, 83, 50 };
		static readonly byte[] P384EcdsaPrivate = { 69, 67, 83, 52 };
		static readonly byte[] P521EcdsaPrivate = { 69, 67, 83, 54 };
		static readonly byte[] P256EcdhPrivate = { 69, 67, 75, 50 };
		static readonly byte[] P384EcdhPrivate = { 69, 67, 75, 52 };
		static readonly byte[] P521EcdhPrivate = { 69, 67, 75, 54 };
		static readonly byte[] P256EcdsaPublic = { 69, 67, 83, 49 };
		static readonly byte[] P384EcdsaPublic = { 69, 67, 83, 51 };
		static readonly byte[] P521EcdsaPublic = { 69, 67, 83, 53 };
		static readonly byte[] P256EcdhPublic = { 69, 67, 75, 49 };
		static readonly byte[] P384EcdhPublic = { 69, 67, 75, 51 };
		static readonly byte[] P521EcdhPublic = { 69, 67, 75, 53 };

		/// <summary>
		/// Throws ArgumentNullException for a null or empty algorithm or a null service. An unknown
		/// name makes GetCureveName throw NotSupportedException before any key is generated. The
		/// result always holds a private key.
		/// </summary>
		public static CngKey Create(string algorithm, ICryptoService cryptoService)
		{
			if (string.IsNullOrEmpty(algorithm))
			{
				throw new ArgumentNullException(nameof(algorithm));
			}

			if (cryptoService == null)
			{
				throw new ArgumentNullException(nameof(cryptoService));
			}

			var curve = ECNamedCurve.CreateFromNamedCurve(GetCureveName(algorithm));
			var keyPairGenerator = new ECKeyPairGenerator();
			// Randomness for key generation is drawn from cryptoService through PlatformRandom.
			keyPairGenerator.Init(new ECKeyGenerationParameters(curve, new PlatformRandom(cryptoService)));
			var keyPair = keyPairGenerator.GenerateKeyPair();
			var q = ((ECPublicKeyParameters)keyPair.Public).Q;
			var d = ((ECPrivateKeyParameters)keyPair.Private).D;

			var magic = GetMagic(algorithm, true);
			// Field length in bytes is the curve order's bit length divided by 8 and rounded up:
			// P256 gives 256 / 8 = 32, P384 gives 48, and P521 gives ceil(521 / 8) = 66.
			int keyLength = (int)Math.Ceiling(curve.Curve.Order.BitLength / 8.0);

			// The blob is 4 prefix bytes, 4 length bytes, then X, Y and D, each left-padded to
			// keyLength; for P256 that is 8 + 3 * 32 = 104 bytes, the size Import expects for a
			// P256 private blob.
			byte[] blob = magic
			              .Concat(GetLengthBytes(keyLength))
			              .Concat(GetBytes(q.XCoord.ToBigInteger(), keyLength))
			              .Concat(GetBytes(q.YCoord.ToBigInteger(), keyLength))
			              .Concat(GetBytes(d, keyLength))
			              .ToArray();

			return new CngKey
			{
				Algorithm = algorithm,
				HasPrivateKey = true,
				_keyData = blob
			};
		}

		/// <summary>
		/// Throws InvalidOperationException when the blob holds no D. D is read as every byte after
		/// the 8-byte header and X and Y, and it is paired with the curve named by Algorithm.
		/// </summary>
		internal ECPrivateKeyParameters ToPrivateKey()
		{
			if (!HasPrivateKey)
			{
				throw new InvalidOperationException();
			}

			var curveOID = GetCureveName(Algorithm);

			var curve = ECNamedCurve.CreateFromNamedCurve(curveOID);

			int keyLength = (int)Math.Ceiling(curve.Curve.Order.BitLength / 8.0);

			// Offset 8 skips the prefix and length field; X, Y and D follow back to back, each
			// keyLength bytes long.
			byte[] x = _keyData.Skip(8).Take(keyLength).ToArray();
			byte[] y = _keyData.Skip(8 + keyLength).Take(keyLength).ToArray();
			byte[] d = _keyData.Skip(8 + keyLength + keyLength).ToArray();

			var posX = new Org.BouncyCastle.Math.BigInteger(1, x);
			var posY = new Org.BouncyCastle.Math.BigInteger(1, y);
			var posD = new Org.BouncyCastle.Math.BigInteger(1, d);

			var pos = curve.Curve.CreatePoint(posX, posY).Normalize();

			return new ECPrivateKeyParameters(posD, curve);
		}

		/// <summary>
		/// Works on public and private blobs alike, since X and Y sit at the same offsets in both
		/// and any D is ignored.
		/// </summary>
		internal ECPublicKeyParameters ToPublicKey()
		{
			var curveOID = GetCureveName(Algorithm);

			var curve = ECNamedCurve.CreateFromNamedCurve(curveOID);

			int keyLength = (int)Math.Ceiling(curve.Curve.Order.BitLength / 8.0);

			byte[] x = _keyData.Skip(8).Take(keyLength).ToArray();
			byte[] y = _keyData.Skip(8 + keyLength).Take(keyLength).ToArray();

			var posX = new Org.BouncyCastle.Math.BigInteger(1, x);
			var posY = new Org.BouncyCastle.Math.BigInteger(1, y);

			// Rebuilds the public point from its affine coordinates on the curve for Algorithm.
			var pos = curve.Curve.CreatePoint(posX, posY).Normalize();

			return new ECPublicKeyParameters(pos, curve);
		}

		/// <summary>
		/// Writes a value as unsigned big-endian bytes, left-padded with zeros to size; a 31-byte X
		/// on P256 gains one leading zero to fill 32 bytes. A value already size bytes or longer is
		/// returned unpadded.
		/// </summary>
		static IEnumerable<byte> GetBytes(BigInteger bi, int size)
		{
			byte[] signBytes = bi.ToByteArrayUnsigned();

			int paddingLength = size - signBytes.Length;

			if (paddingLength > 0)
			{
				return new byte[paddingLength].Concat(signBytes);
			}
			else
			{
				return signBytes;
			}
		}

		/// <summary>
		/// Maps each ECDH and ECDSA name to the curve of its size, which both share; any other
		/// string, null included, throws NotSupportedException.
		/// </summary>
		static ECNamedCurveNames GetCureveName(string algorithm)
		{

			if (algorithm == CngAlgorithm.ECDiffieHellmanP256 ||
				algorithm == CngAlgorithm.ECDsaP256)
			{
				return ECNamedCurveNames.P256;
			}

			if (algorithm == CngAlgorithm.ECDiffieHellmanP384 ||
				algorithm == CngAlgorithm.ECDsaP384)
			{
				return ECNamedCurveNames.P384;
			}

			if (algorithm == CngAlgorithm.ECDiffieHellmanP521 ||
				algorithm == CngAlgorithm.ECDsaP521)
			{
				return ECNamedCurveNames.P521;
			}

			throw new NotSupportedException(algorithm);
		}

		/// <summary>
		/// Each check tests the total length first, then the four prefix bytes, then the length
		/// field, so ValidateLength only reads blobs long enough to hold it. Accepted sizes are 72,
		/// 104 and 140 for public and 104, 152 and 206 for private P256, P384 and P521 blobs, which
		/// is 8 plus two or three times the field length.
		/// </summary>
		public static CngKey Import(byte[] blob)
		{
			if (blob == null)
			{
				throw new ArgumentNullException("blob");
			}

			if (blob.Length < 4)
			{
				throw new ArgumentException("blob has unexpected length");
			}

			// Public

			if (blob.Length == 72 && blob[0] == P256EcdsaPublic[0] && blob[1] == P256EcdsaPublic[1] && blob[2] == P256EcdsaPublic[2] && blob[3] == P256EcdsaPublic[3] && ValidateLength(blob, 4, 32))
				return new CngKey { Algorithm = CngAlgorithm.ECDsaP256, HasPrivateKey = false, _keyData = blob };
			// A P256 private blob is also 104 bytes long, so only the prefix tells it apart from
			// this P384 public blob.
			if (blob.Length == 104 && blob[0] == P384EcdsaPublic[0] && blob[1] == P384EcdsaPublic[1] && blob[2] == P384EcdsaPublic[2] && blob[3] == P384EcdsaPublic[3] && ValidateLength(blob, 4, 48))
				return new CngKey { Algorithm = CngAlgorithm.ECDsaP384, HasPrivateKey = false, _keyData = blob };
			if (blob.Length == 140 && blob[0] == P521EcdsaPublic[0] && blob[1] == P521EcdsaPublic[1] && blob[2] == P521EcdsaPublic[2] && blob[3] == P521EcdsaPublic[3] && ValidateLength(blob, 4, 66))
				return new CngKey { Algorithm = CngAlgorithm.ECDsaP521, HasPrivateKey = false, _keyData = blob };

			// ECDH blobs have the same sizes as the ECDSA ones above and differ only in the
			// prefix.
			if (blob.Length == 72 && blob[0] == P256EcdhPublic[0] && blob[1] == P256EcdhPublic[1] && blob[2] == P256EcdhPublic[2] && blob[3] == P256EcdhPublic[3] && ValidateLength(blob, 4, 32))
				return new CngKey { Algorithm = CngAlgorithm.ECDiffieHellmanP256, HasPrivateKey = false, _keyData = blob };
			if (blob.Length == 104 && blob[0] == P384EcdhPublic[0] && blob[1] == P384EcdhPublic[1] && blob[2] == P384EcdhPublic[2] && blob[3] == P384EcdhPublic[3] && ValidateLength(blob, 4, 48))
				return new CngKey { Algorithm = CngAlgorithm.ECDiffieHellmanP384, HasPrivateKey = false, _keyData = blob };
			if (blob.Length == 140 && blob[0] == P521EcdhPublic[0] && blob[1] == P521EcdhPublic[1] && blob[2] == P521EcdhPublic[2] && blob[3] == P521EcdhPublic[3] && ValidateLength(blob, 4, 66))
				return new CngKey { Algorithm = CngAlgorithm.ECDiffieHellmanP521, HasPrivateKey = false, _keyData = blob };

			// Private

			if (blob.Length == 104 && blob[0] == P256EcdsaPrivate[0] && blob[1] == P256EcdsaPrivate[1] && blob[2] == P256EcdsaPrivate[2] && blob[3] == P256EcdsaPrivate[3] && ValidateLength(blob, 4, 32))
				return new CngKey { Algorithm = CngAlgorithm.ECDsaP256, HasPrivateKey = true, _keyData = blob };
			if (blob.Length == 152 && blob[0] == P384EcdsaPrivate[0] && blob[1] == P384EcdsaPrivate[1] && blob[2] == P384EcdsaPrivate[2] && blob[3] == P384EcdsaPrivate[3] && ValidateLength(blob, 4, 48))
				return new CngKey { Algorithm = CngAlgorithm.ECDsaP384, HasPrivateKey = true, _keyData = blob };
			if (blob.Length == 206 && blob[0] == P521EcdsaPrivate[0] && blob[1] == P521EcdsaPrivate[1] && blob[2] == P521EcdsaPrivate[2] && blob[3] == P521EcdsaPrivate[3] && ValidateLength(blob, 4, 66))
				return new CngKey { Algorithm = CngAlgorithm.ECDsaP521, HasPrivateKey = true, _keyData = blob };

			if (blob.Length == 104 && blob[0] == P256EcdhPrivate[0] && blob[1] == P256EcdhPrivate[1] && blob[2] == P256EcdhPrivate[2] && blob[3] == P256EcdhPrivate[3] && ValidateLength(blob, 4, 32))
				return new CngKey { Algorithm = CngAlgorithm.ECDiffieHellmanP256, HasPrivateKey = true, _keyData = blob };
			if (blob.Length == 152 && blob[0] == P384EcdhPrivate[0] && blob[1] == P384EcdhPrivate[1] && blob[2] == P384EcdhPrivate[2] && blob[3] == P384EcdhPrivate[3] && ValidateLength(blob, 4, 48))
				return new CngKey { Algorithm = CngAlgorithm.ECDiffieHellmanP384, HasPrivateKey = true, _keyData = blob };
			if (blob.Length == 206 && blob[0] == P521EcdhPrivate[0] && blob[1] == P521EcdhPrivate[1] && blob[2] == P521EcdhPrivate[2] && blob[3] == P521EcdhPrivate[3] && ValidateLength(blob, 4, 66))
				return new CngKey { Algorithm = CngAlgorithm.ECDiffieHellmanP521, HasPrivateKey = true, _keyData = blob };

			// A blob of a known size reaches this point when its prefix or length field matches no
			// entry.
			throw new ArgumentException("blob is not regonized");
		}

		/// <summary>
		/// Reads the four-byte little-endian length at offset and accepts it only when the low byte
		/// equals expectedLength and the other three bytes are zero. Lengths above 255 throw
		/// NotImplementedException, which the 32, 48 and 66 used here never reach.
		/// </summary>
		static bool ValidateLength(byte[] data, int offset, int expectedLength)
		{
			if (expectedLength > 255)
			{
				throw new NotImplementedException("sizes > 255 are currently not handled");
			}

			return (data[offset] == expectedLength) && (data[offset + 1] == 0) && (data[offset + 2] == 0) && (data[offset + 3] == 0);
		}

		/// <summary>
		/// Writes size as the little-endian field that ValidateLength reads back; 66 becomes 66, 0,
		/// 0, 0.
		/// </summary>
		static byte[] GetLengthBytes(int size)
		{
			if (size > 255)
			{
				throw new NotImplementedException("sizes > 255 are currently not handled");
			}

			return new byte[] {
				(byte)size,
				0x00,
				0x00,
				0x00,
			};
		}

		/// <summary>
		/// One of the CngAlgorithm names; it fixes the curve for ToPrivateKey and ToPublicKey and
		/// the prefix Export writes.
		/// </summary>
		public string Algorithm { get; private set; }

		public bool HasPrivateKey { get; private set; }

		/// <summary>
		/// Picks the prefix for an algorithm and key kind; an unknown algorithm throws
		/// NotImplementedException.
		/// </summary>
		private static byte[] GetMagic(string algorithm, bool hasPrivateKey)
		{
			if (algorithm == CngAlgorithm.ECDiffieHellmanP256)
			{
				if (!hasPrivateKey)
				{
					return P256EcdhPublic;
				}

				return P256EcdhPrivate;
			}

			if (algorithm == CngAlgorithm.ECDiffieHellmanP384)
			{
				if (!hasPrivateKey)
				{
					return P384EcdhPublic;
				}

				return P384EcdhPrivate;
			}

			if (algorithm == CngAlgorithm.ECDiffieHellmanP521)
			{
				if (!hasPrivateKey)
				{
					return P521EcdhPublic;
				}

				return P521EcdhPrivate;
			}

			if (algorithm == CngAlgorithm.ECDsaP256)
			{
				if (!hasPrivateKey)
				{
					return P256EcdsaPublic;
				}

				return P256EcdsaPrivate;
			}

			if (algorithm == CngAlgorithm.ECDsaP384)
			{
				if (!hasPrivateKey)
				{
					return P384EcdsaPublic;
				}

				return P384EcdsaPrivate;
			}

			if (algorithm == CngAlgorithm.ECDsaP521)
			{
				if (!hasPrivateKey)
				{
					return P521EcdsaPublic;
				}

				return P521EcdsaPrivate;
			}

			throw new NotImplementedException();
		}

		/// <summary>
		/// Asking for a private blob from a key without a private part throws
		/// InvalidOperationException.
		/// </summary>
		public byte[] Export(CngKeyBlobFormat format)
		{
			if (format == CngKeyBlobFormat.EccPrivateBlob)
			{
				if (!HasPrivateKey)
				{
					throw new InvalidOperationException();
				}

				return _keyData;
			}
			else
			{
				if (HasPrivateKey) // Convert from private to public
				{
					var magic = GetMagic(Algorithm, false);
					// A private blob is 8 header bytes plus three equal fields, so a 206-byte P521
					// blob gives (206 - 8) / 3 = 66.
					var keyLength = (_keyData.Length - 8) / 3;

					// The public blob keeps X and Y, the first 2 * keyLength bytes after the
					// header, under the public prefix and a new length field, and D is dropped.
					return magic
					       .Concat(GetLengthBytes(keyLength))
					       .Concat(_keyData.Skip(8).Take(keyLength * 2))
					       .ToArray();
				}
				else // Already Public
				{
					return _keyData;
				}
			}
		}
	}
}
