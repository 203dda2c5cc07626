/*
 * Creates, imports and checks asymmetric keys for six elliptic-curve names (ECDSA and ECDH over
 * P-256, P-384 and P-521) and four RSA PKCS#1 signing names. Each instance is bound to one
 * algorithm name, normally through OpenAlgorithm. Elliptic-curve pairs are generated through the
 * native EC_KEY_* and BN_* calls in NativeMethods. The public X and Y coordinates and the private
 * scalar are packed into a blob: a 4-byte magic, a 4-byte length header, then each field
 * left-padded to the curve's byte length. GetECParameters supplies the magic, field length and
 * total length that both CreateECKey and the two import methods use, so packing and checking
 * agree. RSA pairs come from RSACryptoServiceProvider as a CSP blob, are wrapped by
 * RsaKey.CreateKey, and key-pair creation is timed and logged only when the crypto service's
 * options turn on performance logging.
 */
using ZenreNor.PlatformServices.Component.Interface;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using ZenreNor.PlatformServices.Client;
using ZenreNor.PlatformServices.Shared;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;

using ZenreNor.Logging;
using CSComponentPerformance = ZenreNor.Logging.CSComponentPerformance;

namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    /// <summary>
    /// Instances keep only the algorithm name and a logging flag, both fixed at construction, so
    /// there is no per-call state and every public method branches on the name again.
    /// </summary>
    public class AsymmetricKeyAlgorithmProvider : IAsymmetricKeyAlgorithmProvider
    {
        /// <summary>
        /// Compared case-insensitively everywhere. The constructor does not validate it, so an
        /// unknown name fails only when a method reaches its NotSupportedException branch.
        /// </summary>
        private readonly string _algorithm;
        private readonly ICryptoService _cryptoService;
        /// <summary>
        /// True only when the service is an ICryptoServiceOptionsProvider whose Options is non-null
        /// with EnablePerformanceLogging set. A null Options leaves it false through the
        /// null-conditional comparison.
        /// </summary>
        private readonly bool _performanceLog;

        /// <summary>
        /// Magic prefixes for private-key blobs, one per curve and per ECDSA/ECDH. GetECParameters
        /// picks among them, and the import methods compare a blob's first four bytes against the
        /// chosen one. Each private value's last byte is one above its public counterpart below,
        /// which EllipticCurveKey.CreateBlob relies on when it lowers that byte to derive a public
        /// blob.
        /// </summary>
        private static readonly Byte[] P256EcdsaPrivate = new Byte[] { 0x45, 0x43, 0x53, 0x32 };
        private static readonly Byte[] P384EcdsaPrivate = new Byte[] { 0x45, 0x43, 0x53, 0x34 };
        private static readonly Byte[] P521EcdsaPrivate = new Byte[] { 0x45, 0x43, 0x53, 0x36 };
        private static readonly Byte[] P256EcdhPrivate = new Byte[] { 0x45, 0x43, 0x4B, 0x32 };
        private static readonly Byte[] P384EcdhPrivate = new Byte[] { 0x45, 0x43, 0x4B, 0x34 };
        private static readonly Byte[] P521EcdhPrivate = new Byte[] { 0x45, 0x43, 0x4B, 0x36 };
        /// <summary>
        /// Public-key counterparts, used for blobs that hold only X and Y.
        /// </summary>
        private static readonly Byte[] P256EcdsaPublic = new Byte[] { 0x45, 0x43, 0x53, 0x31 };
        private static readonly Byte[] P384EcdsaPublic = new Byte[] { 0x45, 0x43, 0x53, 0x33 };
        private static readonly Byte[] P521EcdsaPublic = new Byte[] { 0x45, 0x43, 0x53, 0x35 };
        private static readonly Byte[] P256EcdhPublic = new Byte[] { 0x45, 0x43, 0x4B, 0x31 };
        private static readonly Byte[] P384EcdhPublic = new Byte[] { 0x45, 0x43, 0x4B, 0x33 };
        private static readonly Byte[] P521EcdhPublic = new Byte[] { 0x45, 0x43, 0x4B, 0x35 };

        /// <summary>
        /// OpenAlgorithm rejects unsupported names before reaching this constructor; constructing
        /// directly skips that check.
        /// </summary>
        public AsymmetricKeyAlgorithmProvider(string algorithm, ICryptoService cryptoService)
        {
            _algorithm = algorithm;
            _cryptoService = cryptoService;

            if (cryptoService is ICryptoServiceOptionsProvider cryptoServiceOptionsProvider)
            {
                // It should always be the case that the CryptoService is an ICryptoServiceOptionsProvider,
                // but it's an interesting question if we should force all CryptoEngine implementations
                // to implement this interface, so to be safe we just check here.
                _performanceLog = (cryptoServiceOptionsProvider.Options?.EnablePerformanceLogging == true);
            }
        }

        public string AlgorithmName
        {
            get
            {
                return _algorithm;
            }
        }

        /// <summary>
        /// For the EC names, keySize must equal the curve's bit count from GetKeyBits: 256, 384 or
        /// 521, so P-521 callers pass 521. For the RSA names, keySize goes unchecked to
        /// RSACryptoServiceProvider. Any other name throws NotSupportedException.
        /// </summary>
        public ICryptographicKey CreateKeyPair(UInt32 keySize)
        {
            if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP256Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP384Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP521Sha512, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                int keyBits = GetKeyBits(_algorithm);
                // For example, EcdsaP384Sha384 with keySize 256 throws "Invalid key size, expected
                // 384." before any key is generated.
                if ((UInt32)keyBits != keySize)
                {
                    throw new ArgumentException("Invalid key size, expected " + keyBits + ".");
                }

                // The stopwatch exists only when logging is on. Because _performanceLog is
                // readonly, the later check sees the same value, so stopWatch is non-null there.
                // An exception from CreateECKey skips the log entry.
                Stopwatch stopWatch = null;
                if (_performanceLog)
                {
                    stopWatch = new Stopwatch();
                    stopWatch.Start();
                }

                ICryptographicKey result = CreateECKey(_algorithm);

                if (_performanceLog)
                {
                    stopWatch.Stop();
                    // Logs the algorithm, the requested size and the elapsed whole milliseconds.
                    CSComponentPerformance.CreateKeyPairPerformanceEvent.Log(_algorithm, keySize.ToString(), stopWatch.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                }

                return result;
            }
            else if (string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha1, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha512, StringComparison.OrdinalIgnoreCase))
            {
                Stopwatch stopWatch = null;
                if (_performanceLog)
                {
                    stopWatch = new Stopwatch();
                    stopWatch.Start();
                }

                var cspParams = new CspParameters();
                cspParams.ProviderType = 24; // PROV_RSA_AES
                cspParams.KeyNumber = 2;
				#pragma warning disable CA1416 // This call site is reachable on all platforms
                byte[] keyBlob;
                // Generates a new key of keySize bits. ExportCspBlob(true) includes the private
                // parameters, and the using block disposes the provider once the blob has been
                // copied out.
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider((int)keySize, cspParams))
                {
                    keyBlob = rsa.ExportCspBlob(true);
                }
#pragma warning restore CA1416 // This call site is reachable on all platforms
                // The private flag is true here, matching how ImportKeyPair passes imported RSA
                // blobs.
                var result = RsaKey.CreateKey(keyBlob, _algorithm, true);

                if (_performanceLog)
                {
                    stopWatch.Stop();
                    CSComponentPerformance.CreateKeyPairPerformanceEvent.Log(_algorithm, keySize.ToString(), stopWatch.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                }

                return result;
            }
            else
            {
                throw new NotSupportedException(_algorithm);
            }
        }

        /// <summary>
        /// Maps each EC name to the curve identifier passed to EC_KEY_new_by_curve_name. ECDSA and
        /// ECDH on the same curve share a value. ECOpenSSLKey.CreateInternal uses the same three
        /// values, keyed by field length instead.
        /// </summary>
        private static int GetNIDFromCryptoServiceAlgorithm(string algorithmName)
        {
            if (string.Equals(algorithmName, AsymmetricAlgorithmNames.EcdsaP256Sha256, StringComparison.OrdinalIgnoreCase))
            {
                return 415;
            }
            else if (string.Equals(algorithmName, AsymmetricAlgorithmNames.EcdsaP384Sha384, StringComparison.OrdinalIgnoreCase))
            {
                return 715;
            }
            else if (string.Equals(algorithmName, AsymmetricAlgorithmNames.EcdsaP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                return 716;
            }
            else if (string.Equals(algorithmName, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.OrdinalIgnoreCase))
            {
                return 415;
            }
            else if (string.Equals(algorithmName, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.OrdinalIgnoreCase))
            {
                return 715;
            }
            else if (string.Equals(algorithmName, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                return 716;
            }
            else
            {
                throw new NotSupportedException(algorithmName);
            }
        }

        /// <summary>
        /// Generates a fresh native key on the curve, then copies out the private scalar and the
        /// public point's affine X and Y as big-endian bytes. Every native object is freed in
        /// finally before the managed blob is built. For P-256 the result is 4 magic + 4 length +
        /// 32 X + 32 Y + 32 private = 104 bytes, matching the private total from GetECParameters.
        /// </summary>
        private ICryptographicKey CreateECKey(string algorithmName)
        {
            int curveNID = GetNIDFromCryptoServiceAlgorithm(algorithmName);

            // The total-length output is discarded. keyLength (32, 48 or 66) sizes the private-key
            // buffer and the padding of all three fields.
            GetECParameters(algorithmName, true, out byte[] magic, out int keyLength, out _);
            var privateKeyBytes = new Byte[keyLength];
            // All native handles start at zero, so finally frees only those actually allocated,
            // even when an early step throws.
            IntPtr ecKeyPointer = IntPtr.Zero;

            Byte[] publicPointBytes;
            Byte[] publicPointYBytes;
            IntPtr publicPointXBigNumberPointer = IntPtr.Zero;
            IntPtr publicPointYBigNumberPointer = IntPtr.Zero;
            try
            {
                ecKeyPointer = NativeMethods.EC_KEY_new_by_curve_name(curveNID);
                // The call returns 1 on success; any other value throws, and finally still frees
                // the key object.
                var bytesWritten = NativeMethods.EC_KEY_generate_key(ecKeyPointer);
                if (bytesWritten != 1)
                {
                    throw new Exception("EC_KEY_generate_key failed: " + bytesWritten);
                }

                // The get0 pointers borrow from the key object and are not freed on their own.
                // They stay valid only until EC_KEY_free in finally, so all bytes are copied out
                // before then.
                var privateKeyPtr = NativeMethods.EC_KEY_get0_private_key(ecKeyPointer);
                if (privateKeyPtr == IntPtr.Zero)
                {
                    throw new Exception("EC_KEY_get0_private_key failed");
                }
                var publicKeyPtr = NativeMethods.EC_KEY_get0_public_key(ecKeyPointer);
                if (publicKeyPtr == IntPtr.Zero)
                {
                    throw new Exception("EC_KEY_get0_public_key failed");
                }

                // BN_bn2bin writes the minimal big-endian form from the start of the buffer and
                // returns how many bytes it wrote.
                bytesWritten = NativeMethods.BN_bn2bin(privateKeyPtr, privateKeyBytes);
                if (bytesWritten <= 0)
                {
                    throw new Exception("BN_bn2bin failed");
                }
                // the generated key can have a too short private key, ensure it's the correct length for the c# consumer
                if (privateKeyBytes.Length != bytesWritten)
                {
                    // For example, a P-256 scalar whose top byte is zero comes out as 31 bytes.
                    // The array is trimmed to those 31 here, and GetBytes later prepends one zero
                    // to restore 32 bytes without changing the value.
                    privateKeyBytes = privateKeyBytes.Take(bytesWritten).ToArray();
                }

                var groupPtr = NativeMethods.EC_KEY_get0_group(ecKeyPointer);
                if (groupPtr == IntPtr.Zero)
                {
                    throw new Exception("EC_KEY_get0_group failed");
                }

                // These two bignums are allocated here and freed in finally. The last argument of
                // the coordinate call is an optional context, passed as zero.
                publicPointXBigNumberPointer = NativeMethods.BN_new();
                publicPointYBigNumberPointer = NativeMethods.BN_new();
                bytesWritten = NativeMethods.EC_POINT_get_affine_coordinates_GFp(groupPtr, publicKeyPtr, publicPointXBigNumberPointer, publicPointYBigNumberPointer, IntPtr.Zero);
                if (bytesWritten != 1)
                {
                    throw new Exception("EC_POINT_get_affine_coordinates_GFp failed");
                }

                // Buffers are sized from BN_num_bytes, so a coordinate with leading zero bytes
                // comes out shorter than keyLength and is padded later in GetBytes.
                publicPointBytes = new Byte[NativeMethods.BN_num_bytes(publicPointXBigNumberPointer)];
                bytesWritten = NativeMethods.BN_bn2bin(publicPointXBigNumberPointer, publicPointBytes);
                if (bytesWritten <= 0)
                {
                    throw new Exception("BN_bn2bin failed");
                }

                publicPointYBytes = new Byte[NativeMethods.BN_num_bytes(publicPointYBigNumberPointer)];
                bytesWritten = NativeMethods.BN_bn2bin(publicPointYBigNumberPointer, publicPointYBytes);
                if (bytesWritten <= 0)
                {
                    throw new Exception("BN_bn2bin failed");
                }
            }
            finally
            {
                // The coordinate bignums are freed before the key object, and each handle is reset
                // to zero after it is freed.
                if (publicPointXBigNumberPointer != IntPtr.Zero)
                {
                    NativeMethods.BN_free(publicPointXBigNumberPointer);
                    publicPointXBigNumberPointer = IntPtr.Zero;
                }
                if (publicPointYBigNumberPointer != IntPtr.Zero)
                {
                    NativeMethods.BN_free(publicPointYBigNumberPointer);
                    publicPointYBigNumberPointer = IntPtr.Zero;
                }
                if (ecKeyPointer != IntPtr.Zero)
                {
                    NativeMethods.EC_KEY_free(ecKeyPointer);
                    ecKeyPointer = IntPtr.Zero;
                }
            }

            // Assembles the blob in the layout that the import methods and EllipticCurveKey read.
            // The true flag makes EllipticCurveKey split the fields three ways, so for P-256 the
            // field length is (104 - 8) / 3 = 32.
            return new EllipticCurveKey(magic
                .Concat(GetLengthBytes(keyLength))
                .Concat(GetBytes(publicPointBytes, keyLength))
                .Concat(GetBytes(publicPointYBytes, keyLength))
                .Concat(GetBytes(privateKeyBytes, keyLength)).ToArray(), 
                algorithmName, 
                true);
        }

        /// <summary>
        /// Encodes a length as four little-endian bytes with the upper three always zero, so only
        /// values up to 255 fit. For example, 66 becomes {66, 0, 0, 0}. ValidateLength checks the
        /// same form.
        /// </summary>
        private static byte[] GetLengthBytes(int size)
        {
            if (size > 255)
            {
                throw new NotImplementedException("sizes > 255 are currently not handled");
            }
            return new byte[] { (Byte)size, 0, 0, 0 };
        }

        /// <summary>
        /// Left-pads source with zeros to size bytes, which keeps a big-endian number's value. A
        /// source already of that size or longer is returned as it is. For example, 31 bytes with
        /// size 32 gives one zero followed by the 31 bytes.
        /// </summary>
        private static IEnumerable<byte> GetBytes(byte[] source, int size)
        {
            var additionalBytes = size - source.Length;
            if (additionalBytes > 0)
            {
                return new byte[additionalBytes].Concat(source);
            }
            return source;
        }

        /// <summary>
        /// Gives the curve's bit size for each EC name. Only CreateKeyPair uses it, to check the
        /// requested keySize.
        /// </summary>
        private int GetKeyBits(string algorithm)
        {
            if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP256Sha256, StringComparison.OrdinalIgnoreCase))
            {
                return 256;
            }
            else if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP384Sha384, StringComparison.OrdinalIgnoreCase))
            {
                return 384;
            }
            else if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                return 521;
            }
            else if (string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.OrdinalIgnoreCase))
            {
                return 256;
            }
            else if (string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.OrdinalIgnoreCase))
            {
                return 384;
            }
            else if (string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                return 521;
            }
            else
            {
                throw new NotSupportedException(algorithm);
            }
        }

        /// <summary>
        /// Supplies the blob constants for the instance's curve. keyLength is the coordinate byte
        /// length (32, 48 or 66). totalLength is 8 header bytes plus three fields with a private
        /// key or two without; for example, P-521 gives 8 + 3 × 66 = 206 or 8 + 2 × 66 = 140. ECDSA
        /// and ECDH share lengths and differ only in magic.
        /// </summary>
        private void GetECParameters(string algorithm, bool hasPrivateKey, out byte[] magic, out int keyLength, out int totalLength)
        {
            if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP256Sha256, StringComparison.OrdinalIgnoreCase))
            {
                totalLength = hasPrivateKey ? 104 : 72;
                keyLength = 32;
                magic = hasPrivateKey ? P256EcdsaPrivate : P256EcdsaPublic;
            }
            else if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP384Sha384, StringComparison.OrdinalIgnoreCase))
            {
                totalLength = hasPrivateKey ? 152 : 104;
                keyLength = 48;
                magic = hasPrivateKey ? P384EcdsaPrivate : P384EcdsaPublic;
            }
            else if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                totalLength = hasPrivateKey ? 206 : 140;
                keyLength = 66;
                magic = hasPrivateKey ? P521EcdsaPrivate : P521EcdsaPublic;
            }
            else if (string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.OrdinalIgnoreCase))
            {
                totalLength = hasPrivateKey ? 104 : 72;
                keyLength = 32;
                magic = hasPrivateKey ? P256EcdhPrivate : P256EcdhPublic;
            }
            else if (string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.OrdinalIgnoreCase))
            {
                totalLength = hasPrivateKey ? 152 : 104;
                keyLength = 48;
                magic = hasPrivateKey ? P384EcdhPrivate : P384EcdhPublic;
            }
            else if (string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                totalLength = hasPrivateKey ? 206 : 140;
                keyLength = 66;
                magic = hasPrivateKey ? P521EcdhPrivate : P521EcdhPublic;
            }
            else
            {
                throw new NotSupportedException(algorithm);
            }
        }

        /// <summary>
        /// For EC names the blob must match the private layout exactly: total length, four magic
        /// bytes, then the length header at offset 4. A blob that matches the public layout instead
        /// gets a specific error, and anything else is "Invalid key blob". RSA blobs go to
        /// RsaKey.CreateKey without checks here.
        /// </summary>
        public ICryptographicKey ImportKeyPair(byte[] keyBlob)
        {
            if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP256Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP384Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP521Sha512, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                GetECParameters(_algorithm, true, out byte[] magic, out int keyLength, out int totalLength);
                // The length check comes first, so the short-circuited byte reads at indexes 0 to
                // 7 stay inside the array.
                if (keyBlob.Length == totalLength
                    && keyBlob[0] == magic[0]
                    && keyBlob[1] == magic[1]
                    && keyBlob[2] == magic[2]
                    && keyBlob[3] == magic[3]
                    && ValidateLength(keyBlob, 4, keyLength))
                {
                    // The caller's array is handed to the key as it is; EllipticCurveKey stores it
                    // without copying.
                    return new EllipticCurveKey(keyBlob, _algorithm, true);
                }
                // This second pass only chooses the error message; it never returns a key.
                GetECParameters(_algorithm, false, out magic, out keyLength, out totalLength);
                if (keyBlob.Length == totalLength
                    && keyBlob[0] == magic[0]
                    && keyBlob[1] == magic[1]
                    && keyBlob[2] == magic[2]
                    && keyBlob[3] == magic[3]
                    && ValidateLength(keyBlob, 4, keyLength))
                {
                    throw new ArgumentException("Key blob does not contain a private key");
                }
                throw new ArgumentException("Invalid key blob");
            }
            else if (string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha1, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha512, StringComparison.OrdinalIgnoreCase))
            {
                return RsaKey.CreateKey(keyBlob, _algorithm, true);
            }
            throw new NotSupportedException(_algorithm);
        }

        /// <summary>
        /// Checks the four header bytes written by GetLengthBytes: the first must equal
        /// expectedLength and the next three must be zero.
        /// </summary>
        private static bool ValidateLength(byte[] data, int offset, int expectedLength)
        {
            if (expectedLength > 255)
            {
                throw new NotImplementedException("sizes > 255 are currently not handled");
            }
            return data[offset] == (byte)expectedLength
                && data[offset+1] == 0
                && data[offset+2] == 0
                && data[offset+3] == 0;
        }

        /// <summary>
        /// Mirror of ImportKeyPair. The public layout is accepted and yields a key without a
        /// private part. A blob in the private layout is rejected, not reduced to its public part.
        /// </summary>
        public ICryptographicKey ImportPublicKey(byte[] keyBlob)
        {
            if (string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP256Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP384Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.EcdsaP521Sha512, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.OrdinalIgnoreCase))
            {
                GetECParameters(_algorithm, false, out byte[] magic, out int keyLength, out int totalLength);
                if (keyBlob.Length == totalLength
                    && keyBlob[0] == magic[0]
                    && keyBlob[1] == magic[1]
                    && keyBlob[2] == magic[2]
                    && keyBlob[3] == magic[3]
                    && ValidateLength(keyBlob, 4, keyLength))
                {
                    return new EllipticCurveKey(keyBlob, _algorithm, false);
                }
                else
                {
                    // Reads the private constants only to choose between the two error messages.
                    GetECParameters(_algorithm, true, out magic, out keyLength, out totalLength);
                    if (keyBlob.Length == totalLength
                    && keyBlob[0] == magic[0]
                    && keyBlob[1] == magic[1]
                    && keyBlob[2] == magic[2]
                    && keyBlob[3] == magic[3]
                    && ValidateLength(keyBlob, 4, keyLength))
                    {
                        throw new ArgumentException("Key blob contains a private key");
                    }
                    else
                    {
                        throw new ArgumentException("Invalid key blob");
                    }
                }
            }
            else if (string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha1, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(_algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha512, StringComparison.OrdinalIgnoreCase))
            {
                // The RSA public import hands the blob to RsaKey.CreateKey with the private flag
                // false.
                return RsaKey.CreateKey(keyBlob, _algorithm, false);
            }
            throw new NotSupportedException(_algorithm);
        }

        /// <summary>
        /// Checks the name against the ten supported names, case-insensitively, before
        /// constructing. The stored name keeps the caller's casing.
        /// </summary>
        public static IAsymmetricKeyAlgorithmProvider OpenAlgorithm(string algorithm, ICryptoService cryptoService)
        {
            if (string.Equals(algorithm, AsymmetricAlgorithmNames.EcdsaP256Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, AsymmetricAlgorithmNames.EcdsaP384Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, AsymmetricAlgorithmNames.EcdsaP521Sha512, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha1, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha256, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha384, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha512, StringComparison.OrdinalIgnoreCase)
                )
            {
                return new AsymmetricKeyAlgorithmProvider(algorithm, cryptoService);
            }
            else
            {
                throw new NotSupportedException("Asymmetric algorithm '" + algorithm + "' is not supported");
            }
        }
    }
}
