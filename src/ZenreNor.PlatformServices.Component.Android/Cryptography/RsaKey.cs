/*
 * Keeps an RSA key as a byte blob in one fixed layout: a 20-byte header followed by the modulus
 * and, for a private key, the primes, CRT exponents, coefficient and private exponent. Each part
 * is stored little-endian in a slot whose size comes from the header's bit length. The static
 * CreateBlob builds such a blob from RSAParameters, and GetKeyInfo parses and checks it. Every
 * RsaKey passes through GetKeyInfo before construction. The instance CreateBlob re-exports the
 * blob under a chosen algorithm id, and CreateOpenSSLKey turns it into a native RSA object through
 * RsaOpenSSLKey.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Diagnostics;
namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
	public class RsaKey : ICryptographicKey
	{
		/// <summary>
		/// Header fields at bytes 8–19: the magic at 8, the key size in bits at 12 and the public
		/// exponent at 16, each read as a little-endian uint.
		/// </summary>
		private struct RSAPUBKEY
		{
			public uint magic;

			public uint bitlen;

			public uint pubexp;
		}

		/// <summary>
		/// Header fields at bytes 0–7: the blob type (6 public, 7 private), the version, two
		/// reserved bytes and the algorithm id at 4.
		/// </summary>
		private struct PUBLICKEYSTRUC
		{
			public byte bType;

			public byte bVersion;

			public byte[] reserved;

			public uint aiKeyAlg;
		}

		/// <summary>
		/// The parsed header plus the byte size of every slot that follows it, all derived from the
		/// bit length; hasPrivateKey is true only for a blob of full private length whose type byte
		/// is 7.
		/// </summary>
		private struct RsaKeyInfo
		{
			public PUBLICKEYSTRUC info;

			public RSAPUBKEY rsa;

			public int modulusLength;

			public int prime1Length;

			public int prime2Length;

			public int exponent1Length;

			public int exponent2Length;

			public int coefficientLength;

			public int privateExponentLength;

			public bool hasPrivateKey;
		}

		/// <summary>
		/// The only two algorithm ids accepted in header bytes 4–7; any other value makes
		/// GetKeyInfo and both CreateBlob methods throw.
		/// </summary>
		internal static class AlgorithmIdentifiers
		{
			public const uint CALG_RSA_SIGN = 9216u;

			public const uint CALG_RSA_KEYX = 41984u;
		}

		/// <summary>
		/// The checked blob; the instance CreateBlob writes new algorithm id bytes into it and may
		/// hand back this same array.
		/// </summary>
		private byte[] _data;

		private string _algorithm;

		private bool _hasPrivateKey;

		public string Algorithm => _algorithm;

		public bool HasPrivateKey => _hasPrivateKey;

		private RsaKey(byte[] data, string algorithm, bool hasPrivateKey)
		{
			_data = data;
			_algorithm = algorithm;
			_hasPrivateKey = hasPrivateKey;
		}

		public static RsaKey CreateKey(byte[] data, string algorithm, bool hasPrivateKey)
		{
			RsaKeyInfo keyInfo = GetKeyInfo(data);
			// Asking for a private key from a public blob fails. The reverse is allowed, and the
			// key then still reports a private key, because the stored flag comes from the blob
			// and not from the argument.
			if (!keyInfo.hasPrivateKey && hasPrivateKey)
			{
				throw new InvalidOperationException("Key blob has no private key");
			}
			return new RsaKey(data, algorithm, keyInfo.hasPrivateKey);
		}

		public static RsaKey CreateKey(RSAParameters rsa, string algorithm, bool hasPrivateKey)
		{
			// The new blob is always stamped with CALG_RSA_SIGN; the instance CreateBlob can stamp
			// a different id later.
			return CreateKey(CreateBlob(rsa, hasPrivateKey, AlgorithmIdentifiers.CALG_RSA_SIGN), algorithm, hasPrivateKey);
		}

		public static byte[] CreateBlob(RSAParameters rsa, bool includePrivateKey, uint aiKeyAlg)
		{
			switch (aiKeyAlg)
			{
			case AlgorithmIdentifiers.CALG_RSA_SIGN:
			case AlgorithmIdentifiers.CALG_RSA_KEYX:
			{
				// The modulus byte length is first snapped to a multiple of 8. For example, a
				// 2048-bit key gives 256-byte slots for the modulus and D and 128 bytes for each
				// other private part, so the public blob is 20 + 256 = 276 bytes and the private
				// one is 20 + 256 + 5 × 128 + 256 = 1172.
				uint bitLength = (uint)(GetModulusLength(rsa.Modulus.Length) * 8);
				int modulusLength = (int)(bitLength / 8);
				int prime1Length = (int)(bitLength / 16);
				int prime2Length = (int)(bitLength / 16);
				int exponent1Length = (int)(bitLength / 16);
				int exponent2Length = (int)(bitLength / 16);
				int coefficientLength = (int)(bitLength / 16);
				int privateExponentLength = (int)(bitLength / 8);
				int publicBlobLength = 20 + modulusLength;
				int privateBlobLength = 20 + modulusLength + prime1Length + prime2Length + exponent1Length + exponent2Length + coefficientLength + privateExponentLength;
				byte[] array = new byte[includePrivateKey ? privateBlobLength : publicBlobLength];
				if (includePrivateKey)
				{
					array[0] = 7;
				}
				else
				{
					array[0] = 6;
				}
				// Byte 1 holds the version and bytes 2 and 3 stay zero; the algorithm id goes into
				// bytes 4–7 least significant byte first.
				array[1] = 2;
				array[2] = 0;
				array[3] = 0;
				array[4] = (byte)(aiKeyAlg & 0xFFu);
				array[5] = (byte)((aiKeyAlg >> 8) & 0xFFu);
				array[6] = (byte)((aiKeyAlg >> 16) & 0xFFu);
				array[7] = (byte)((aiKeyAlg >> 24) & 0xFFu);
				// Bytes 8–11 hold the magic that GetKeyInfo checks; only byte 11 differs between
				// the private and public forms.
				array[8] = 82;
				array[9] = 83;
				array[10] = 65;
				if (includePrivateKey)
				{
					array[11] = 50;
				}
				else
				{
					array[11] = 49;
				}
				// GetKeyInfo later reads the bit length in bytes 12–15 to recompute every slot
				// size, so it must agree with the slots laid out here.
				array[12] = (byte)(bitLength & 0xFFu);
				array[13] = (byte)((bitLength >> 8) & 0xFFu);
				array[14] = (byte)((bitLength >> 16) & 0xFFu);
				array[15] = (byte)((bitLength >> 24) & 0xFFu);
				// Only the first four bytes of the exponent are used, with its first byte as the
				// lowest; for example, {1, 0, 1} gives 1 + (1 << 16) = 65537.
				uint fromByteArray = GetFromByteArray(rsa.Exponent);
				array[16] = (byte)(fromByteArray & 0xFFu);
				array[17] = (byte)((fromByteArray >> 8) & 0xFFu);
				array[18] = (byte)((fromByteArray >> 16) & 0xFFu);
				array[19] = (byte)((fromByteArray >> 24) & 0xFFu);
				// RSAParameters holds big-endian numbers and the blob holds them little-endian, so
				// each part is reversed. Each part is copied at its own length (the modulus and D at
				// most their slot's, so a leading zero byte is dropped) to the start of its fixed
				// slot, so any part shorter than its slot leaves zero bytes at the end of that slot.
				Array.Copy((from t in rsa.Modulus.Reverse()
					select t).ToArray(), 0, array, 20, Math.Min(rsa.Modulus.Length, modulusLength));
				if (includePrivateKey)
				{
					// P, Q, DP, DQ and InverseQ are copied at their full length, so each must fit
					// its slot of bitLength / 16 bytes or Array.Copy throws.
					Array.Copy((from t in rsa.P.Reverse()
						select t).ToArray(), 0, array, 20 + modulusLength, rsa.P.Length);
					Array.Copy((from t in rsa.Q.Reverse()
						select t).ToArray(), 0, array, 20 + modulusLength + prime1Length, rsa.Q.Length);
					Array.Copy((from t in rsa.DP.Reverse()
						select t).ToArray(), 0, array, 20 + modulusLength + prime1Length + prime2Length, rsa.DP.Length);
					Array.Copy((from t in rsa.DQ.Reverse()
						select t).ToArray(), 0, array, 20 + modulusLength + prime1Length + prime2Length + exponent1Length, rsa.DQ.Length);
					Array.Copy((from t in rsa.InverseQ.Reverse()
						select t).ToArray(), 0, array, 20 + modulusLength + prime1Length + prime2Length + exponent1Length + exponent2Length, rsa.InverseQ.Length);
					Array.Copy((from t in rsa.D.Reverse()
						select t).ToArray(), 0, array, 20 + modulusLength + prime1Length + prime2Length + exponent1Length + exponent2Length + coefficientLength, Math.Min(rsa.D.Length, privateExponentLength));
				}
				return array;
			}
			default:
				throw new ArgumentOutOfRangeException("aiKeyAlg");
			}
		}

		/// <summary>
		/// Re-exports the stored blob under the given algorithm id, either whole or cut down to its
		/// public part. Requesting the private form from a public key throws ArgumentException.
		/// </summary>
		internal byte[] CreateBlob(bool includePrivateKey, uint aiKeyAlg)
		{
			if (!HasPrivateKey && includePrivateKey)
			{
				throw new ArgumentException("No private key present", "includePrivateKey");
			}
			switch (aiKeyAlg)
			{
			case AlgorithmIdentifiers.CALG_RSA_SIGN:
			case AlgorithmIdentifiers.CALG_RSA_KEYX:
				// The id is written into the stored blob itself, so it stays for later exports and
				// for CreateOpenSSLKey.
				_data[4] = (byte)(aiKeyAlg & 0xFFu);
				_data[5] = (byte)((aiKeyAlg >> 8) & 0xFFu);
				_data[6] = (byte)((aiKeyAlg >> 16) & 0xFFu);
				_data[7] = (byte)((aiKeyAlg >> 24) & 0xFFu);
				// In both of these cases the stored array itself is returned, not a copy.
				if (includePrivateKey || !HasPrivateKey)
				{
					return _data;
				}
				// The public form keeps the header and the modulus, and sets byte 0 to the public
				// type and byte 11 to the public magic.
				return (from b in (from b in new byte[1] { 6 }.Concat(_data.Skip(1).Take(10)).Concat(new byte[1] { 49 }).Concat(_data.Skip(12).Take(8 + GetKeyInfo(_data).modulusLength))
						select b).ToArray()
					select b).ToArray();
			default:
				throw new ArgumentOutOfRangeException("aiKeyAlg");
			}
		}

		/// <summary>
		/// Each call builds a new native key from the stored blob; the returned object holds that
		/// key until it is disposed.
		/// </summary>
		internal IRsaOpenSSLKey CreateOpenSSLKey()
		{
			return RsaOpenSSLKey.Create(_data, GetKeyInfo(_data));
		}

		/// <summary>
		/// Snaps a modulus byte length to a multiple of 8. Remainders 1–2 round down (257 → 256),
		/// remainders 6–7 round up (255 → 256) and 0 is kept. Remainders 3–5 throw, as 260 does.
		/// </summary>
		private static int GetModulusLength(int l)
		{
			int num = l % 8;
			if (num == 0)
			{
				return l;
			}
			if (num < 3)
			{
				return l - num;
			}
			if (num > 5)
			{
				return l + 8 - num;
			}
			throw new InvalidOperationException("Unexpected modulus length: " + l);
		}

		/// <summary>
		/// All 20 header bytes are read before any length check, so a blob shorter than 20 bytes
		/// throws IndexOutOfRangeException rather than InvalidOperationException.
		/// </summary>
		private static RsaKeyInfo GetKeyInfo(byte[] data)
		{
			PUBLICKEYSTRUC structure = default(PUBLICKEYSTRUC);
			structure.bType = data[0];
			structure.bVersion = data[1];
			structure.reserved = new byte[2]
			{
				data[2],
				data[3]
			};
			structure.aiKeyAlg = CreateUint32FromByteArray(data, 4);
			if (structure.aiKeyAlg != AlgorithmIdentifiers.CALG_RSA_SIGN && structure.aiKeyAlg != AlgorithmIdentifiers.CALG_RSA_KEYX)
			{
				throw new InvalidOperationException("Invalid key");
			}
			RSAPUBKEY rsapubkey = default(RSAPUBKEY);
			rsapubkey.magic = CreateUint32FromByteArray(data, 8);
			rsapubkey.bitlen = CreateUint32FromByteArray(data, 12);
			rsapubkey.pubexp = CreateUint32FromByteArray(data, 16);
			// The two accepted values are the little-endian readings of the bytes CreateBlob
			// writes at 8–11 for a public and for a private blob.
			if (rsapubkey.magic != 826364754 && rsapubkey.magic != 843141970)
			{
				throw new InvalidOperationException("Invalid key");
			}
			// Slot sizes are recomputed from the bit length exactly as CreateBlob computes them.
			// The blob must then be exactly the public size with type 6 or the private size with
			// type 7; for 2048 bits that means 276 or 1172 bytes.
			int modulusLength = (int)(rsapubkey.bitlen / 8u);
			int prime1Length = (int)(rsapubkey.bitlen / 16u);
			int prime2Length = (int)(rsapubkey.bitlen / 16u);
			int exponent1Length = (int)(rsapubkey.bitlen / 16u);
			int exponent2Length = (int)(rsapubkey.bitlen / 16u);
			int coefficientLength = (int)(rsapubkey.bitlen / 16u);
			int privateExponentLength = (int)(rsapubkey.bitlen / 8u);
			int publicBlobLength = 20 + modulusLength;
			int privateBlobLength = 20 + modulusLength + prime1Length + prime2Length + exponent1Length + exponent2Length + coefficientLength + privateExponentLength;
			bool isPublicBlob = data.Length == publicBlobLength && structure.bType == 6;
			bool isPrivateBlob = data.Length == privateBlobLength && structure.bType == 7;
			if (!isPrivateBlob && !isPublicBlob)
			{
				throw new InvalidOperationException("Invalid key");
			}
			return new RsaKeyInfo
			{
				info = structure,
				rsa = rsapubkey,
				modulusLength = modulusLength,
				prime1Length = prime1Length,
				prime2Length = prime2Length,
				exponent1Length = exponent1Length,
				exponent2Length = exponent2Length,
				coefficientLength = coefficientLength,
				privateExponentLength = privateExponentLength,
				hasPrivateKey = isPrivateBlob
			};
		}

		/// <summary>
		/// Combines up to the first four bytes with data[0] as the least significant; an empty
		/// array gives 0 and any bytes after the fourth are ignored.
		/// </summary>
		private static uint GetFromByteArray(byte[] data)
		{
			uint num = 0u;
			if (data.Length != 0)
			{
				num += data[0];
			}
			if (data.Length > 1)
			{
				num += (uint)data[1] << 8;
			}
			if (data.Length > 2)
			{
				num += (uint)data[2] << 16;
			}
			if (data.Length > 3)
			{
				num += (uint)data[3] << 24;
			}
			return num;
		}

		/// <summary>
		/// Reads four bytes at offset, least significant first; the sum is built as an int and cast
		/// to uint, which keeps the bit pattern when the top byte is 128 or more.
		/// </summary>
		private static uint CreateUint32FromByteArray(byte[] data, int offset)
		{
			return (uint)(data[offset] + ((int)data[offset + 1] << 8) + ((int)data[offset + 2] << 16) + ((int)data[offset + 3] << 24));
		}

        #region RsaOpenSSLKey

        /// <summary>
        /// Owns a native RSA object whose key fields are filled by writing BIGNUM pointers straight
        /// into its memory at offsets found at run time.
        /// </summary>
        private class RsaOpenSSLKey : IRsaOpenSSLKey, IDisposable
        {
            /// <summary>
            /// The native RSA handle, exposed as Key and cleared by Dispose.
            /// </summary>
            private IntPtr okey = IntPtr.Zero;

            private IntPtr okey_n = IntPtr.Zero;

            private IntPtr okey_e = IntPtr.Zero;

            private IntPtr okey_d = IntPtr.Zero;

            private IntPtr okey_p = IntPtr.Zero;

            private IntPtr okey_q = IntPtr.Zero;

            private IntPtr okey_dmp1 = IntPtr.Zero;

            private IntPtr okey_dmq1 = IntPtr.Zero;

            private IntPtr okey_iqmp = IntPtr.Zero;

            private RsaOpenSSLKey()
            {
            }

            public static RsaOpenSSLKey Create(byte[] blob, RsaKeyInfo ki)
            {
                RsaOpenSSLKey rsaOpenSSLKey = new RsaOpenSSLKey();
                rsaOpenSSLKey.CreateInternal(blob, ki);
                return rsaOpenSSLKey;
            }

            /// <summary>
            /// Returns the byte offset of a pointer value within the first eight pointer-sized
            /// words of the native structure, or -1 when the value is absent.
            /// </summary>
            private static int FindOffset(IntPtr start, IntPtr toFind)
            {
                if (IntPtr.Size == 4)
                {
                    return FindOffset4(start, toFind.ToInt32());
                }
                if (IntPtr.Size == 8)
                {
                    return FindOffset8(start, toFind.ToInt64());
                }
                throw new NotSupportedException(IntPtr.Size.ToString());
            }

            /// <summary>
            /// Checks offsets 0, 4, … 28 in 32-bit processes.
            /// </summary>
            private static int FindOffset4(IntPtr start, int toFind)
            {
                int num = 0;
                while (true)
                {
                    if (Marshal.ReadInt32(start, num) == toFind)
                    {
                        return num;
                    }
                    num += 4;
                    if (num >= 32)
                    {
                        break;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Checks offsets 0, 8, … 56 in 64-bit processes.
            /// </summary>
            private static int FindOffset8(IntPtr start, long toFind)
            {
                int num = 0;
                while (true)
                {
                    if (Marshal.ReadInt64(start, num) == toFind)
                    {
                        return num;
                    }
                    num += 8;
                    if (num >= 64)
                    {
                        break;
                    }
                }
                return -1;
            }

            private void CreateInternal(byte[] blob, RsaKeyInfo ki)
            {
                try
                {
                    okey = NativeMethods.RSA_new();
                    // The method pointer returned here is also stored inside the new structure, so
                    // scanning for its value finds that field and anchors the layout.
                    IntPtr intPtr = NativeMethods.RSA_get_method(okey);
                    if (intPtr == IntPtr.Zero)
                    {
                        throw new Exception("Failed to detect alignment");
                    }
                    int num = FindOffset(okey, intPtr);
                    if (num < 0)
                    {
                        throw new Exception("Failed to detect alignment");
                    }
                    // The code takes n to lie two pointer slots past the method pointer, with e,
                    // d, p, q, dmp1, dmq1 and iqmp in the slots that follow. For example, in a
                    // 64-bit process with the method pointer at 8, n is written at 24 and iqmp at
                    // 80.
                    num += 2 * IntPtr.Size;
                    // Each slot is reversed back to big-endian for BN_bin2bn; zeros that pad the
                    // end of a slot become leading zeros and leave the value unchanged.
                    okey_n = ArrayToBN((from t in blob.Skip(20).Take(ki.modulusLength).Reverse()
                            select t).ToArray());
                    Marshal.WriteIntPtr(okey, num, okey_n);
                    // The exponent is read from header bytes 16–19, so four bytes are always
                    // converted; for example, 65537 stored as 01 00 01 00 becomes 00 01 00 01.
                    okey_e = ArrayToBN((from t in blob.Skip(16).Take(4).Reverse()
                            select t).ToArray());
                    Marshal.WriteIntPtr(okey, num + IntPtr.Size, okey_e);
                    // A public blob leaves d and the CRT fields unset.
                    if (ki.hasPrivateKey)
                    {
                        okey_d = ArrayToBN((from t in blob.Skip(20 + ki.modulusLength + ki.prime1Length + ki.prime2Length + ki.exponent1Length + ki.exponent2Length + ki.coefficientLength).Take(ki.privateExponentLength).Reverse()
                                select t).ToArray());
                        Marshal.WriteIntPtr(okey, num + 2 * IntPtr.Size, okey_d);
                        okey_p = ArrayToBN((from t in blob.Skip(20 + ki.modulusLength).Take(ki.prime1Length).Reverse()
                                select t).ToArray());
                        Marshal.WriteIntPtr(okey, num + 3 * IntPtr.Size, okey_p);
                        okey_q = ArrayToBN((from t in blob.Skip(20 + ki.modulusLength + ki.prime1Length).Take(ki.prime2Length).Reverse()
                                select t).ToArray());
                        Marshal.WriteIntPtr(okey, num + 4 * IntPtr.Size, okey_q);
                        okey_dmp1 = ArrayToBN((from t in blob.Skip(20 + ki.modulusLength + ki.prime1Length + ki.prime2Length).Take(ki.exponent1Length).Reverse()
                                select t).ToArray());
                        Marshal.WriteIntPtr(okey, num + 5 * IntPtr.Size, okey_dmp1);
                        okey_dmq1 = ArrayToBN((from t in blob.Skip(20 + ki.modulusLength + ki.prime1Length + ki.prime2Length + ki.exponent1Length).Take(ki.exponent2Length).Reverse()
                                select t).ToArray());
                        Marshal.WriteIntPtr(okey, num + 6 * IntPtr.Size, okey_dmq1);
                        okey_iqmp = ArrayToBN((from t in blob.Skip(20 + ki.modulusLength + ki.prime1Length + ki.prime2Length + ki.exponent1Length + ki.exponent2Length).Take(ki.coefficientLength).Reverse()
                                select t).ToArray());
                        Marshal.WriteIntPtr(okey, num + 7 * IntPtr.Size, okey_iqmp);
                    }
                }
                catch
                {
                    // On any failure the native key is released before the exception is rethrown.
                    Dispose();
                    throw;
                }
            }

            private static IntPtr ArrayToBN(byte[] data)
            {
                // With a zero target pointer, BN_bin2bn allocates a new BIGNUM from the big-endian
                // bytes.
                return NativeMethods.BN_bin2bn(data, data.Length, IntPtr.Zero);
            }

            public void Dispose()
            {
                // Clearing the handle makes later calls do nothing.
                if (okey != IntPtr.Zero)
                {
                    NativeMethods.RSA_free(okey);
                    okey = IntPtr.Zero;
                }
            }

            /// <summary>
            /// Returns IntPtr.Zero once the key is disposed.
            /// </summary>
            public IntPtr Key => okey;
        }
        #endregion
    }
}
