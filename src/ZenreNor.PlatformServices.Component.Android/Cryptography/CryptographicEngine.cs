/*
 * Performs elliptic-curve key agreement, AES-256-CBC encryption and decryption, and ECDSA or RSA
 * PKCS#1 signing and verification by calling OpenSSL routines through NativeMethods. Each public
 * method first checks the concrete key type (EllipticCurveKey, AesKey or RsaKey) and then its
 * Algorithm string, and throws NotSupportedException for any other combination. Hashing before
 * signing and verifying, and after ECDH, goes through the injected service's OpenHashAlgorithm, so
 * the digest comes from whatever provider that service returns. Native keys, contexts and
 * signatures are created inside each call and released in using or finally blocks, so no native
 * state outlives a call. When the service's options enable performance logging, each operation is
 * timed with a Stopwatch and reported through an event specific to that operation.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using ZenreNor.Logging.CSComponentPerformance;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    public class CryptographicEngine : ICryptographicEngine
    {
        /// <summary>
        /// Supplies hash providers for every hashing step and, through
        /// ICryptoServiceOptionsProvider, the performance-logging option.
        /// </summary>
        private readonly ICryptoService _service;
        /// <summary>
        /// Read once in the constructor, so later changes to the service options do not affect this
        /// instance. It stays false when the service does not implement
        /// ICryptoServiceOptionsProvider or its Options is null.
        /// </summary>
        private readonly bool _performanceLog;

        public CryptographicEngine(ICryptoService s)
        {
            _service = s;
            if (s is ICryptoServiceOptionsProvider)
            {
                var provider = ((ICryptoServiceOptionsProvider) s);
                _performanceLog = provider.Options != null && provider.Options.EnablePerformanceLogging;
            }
        }

        /// <summary>
        /// Runs ECDH between the local private key and the peer's public key, then hashes the raw
        /// shared secret with the hash paired to the curve. Both keys must be EllipticCurveKey and
        /// carry the same algorithm name. A mixed pair, such as a P-256 local key with a P-384
        /// peer, fails the check below and reaches the final NotSupportedException.
        /// </summary>
        public byte[] DeriveKeyMaterial(ICryptographicKey privateKey, ICryptographicKey peerKey)
        {
            if (privateKey is EllipticCurveKey && peerKey is EllipticCurveKey)
            {
                var localKey = ((EllipticCurveKey)privateKey);
                var peerEllipticCurveKey = ((EllipticCurveKey)peerKey);
                // && binds tighter than ||, so this reads as three alternatives, each requiring
                // both keys to carry that one algorithm name.
                if (string.Equals(localKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.Ordinal)
                    && string.Equals(peerEllipticCurveKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.Ordinal)
                    ||
                     (string.Equals(localKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.Ordinal)
                    && string.Equals(peerEllipticCurveKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.Ordinal)
                    || string.Equals(localKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.Ordinal)
                    && string.Equals(peerEllipticCurveKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.Ordinal)))
                {
                    //
                    // Open keys
                    //
                    var secLen = localKey.KeySize;
                    byte[] result;
                    //
                    // Performance logging
                    //
                    Stopwatch swPerformanceLog = null;
                    if (_performanceLog)
                    {
                        swPerformanceLog = new Stopwatch();
                        swPerformanceLog.Start();
                    }
                    // The local key is opened with its private part and the peer with its public
                    // part only. Both native keys stay alive until the hash below is computed and
                    // are disposed at the end of the block.
                    using (var openSSLPrivKey = localKey.CreateOpenSSLKey(privateKey: true))
                    using (var openSSLPeerKey = peerEllipticCurveKey.CreateOpenSSLKey(privateKey: false))
                    {
                        // The local KeySize sets the size of the byte buffer, so it is used here
                        // as the secret's byte length.
                        var sec = new byte[secLen];

                        // Passing IntPtr.Zero as the KDF makes OpenSSL write the raw shared
                        // secret. The return value is the number of bytes written, and zero or a
                        // negative value means failure.
                        var secLen2 = NativeMethods.ECDH_compute_key(sec, new IntPtr(secLen), openSSLPeerKey.PublicPoint, openSSLPrivKey.ECKey, IntPtr.Zero);
                        if (secLen2 <= 0)
                        {
                            throw new Exception("Compute key failed");
                        }

                        // The hash is picked from the local algorithm alone, since the check above
                        // already made both algorithms equal. The final else only guards against a
                        // name outside the three listed.
                        string hashAlgo;
                        if (string.Equals(localKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP256Sha256, StringComparison.Ordinal))
                        {
                            hashAlgo = HashAlgorithmNames.Sha256;
                        }
                        else if (string.Equals(localKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP384Sha384, StringComparison.Ordinal))
                        {
                            hashAlgo = HashAlgorithmNames.Sha384;
                        }
                        else if (string.Equals(localKey.Algorithm, KeyAgreementAlgorithmNames.EcdhP521Sha512, StringComparison.Ordinal))
                        {
                            hashAlgo = HashAlgorithmNames.Sha512;
                        }
                        else
                        {
                            throw new NotSupportedException(localKey.Algorithm);
                        }                        
                        // EnsureByteLengthBE throws if the native call reports more bytes than
                        // secLen. For example, with secLen 32 and secLen2 32, delta is 0 and sec
                        // is hashed unchanged.
                        result = _service.OpenHashAlgorithm(hashAlgo).HashData(EnsureByteLengthBE(sec, secLen2, secLen).ToArray());
                    }
                    //
                    // Log performance timer
                    //
                    if (_performanceLog)
                    {
                        swPerformanceLog.Stop();
                        // The event records the peer key's algorithm name, which equals the local
                        // one because of the check above.
                        DeriveKeyMaterialPerformanceEvent.Log(peerKey.Algorithm, swPerformanceLog.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                    }
                    return result;
                }
            }
            // Reached for non-EC keys and for unsupported or mismatched algorithm names. The
            // message joins both names so the offending pair is visible.
            throw new NotSupportedException(privateKey.Algorithm + " ~ " + peerKey.Algorithm);
        }

        /// <summary>
        /// Decrypts AES-CBC with PKCS#7 padding through OpenSSL's EVP interface, using iv as given.
        /// HasPrivateKey is checked before the key type, so any key lacking it throws
        /// InvalidOperationException, even one that is not an AesKey.
        /// </summary>
        public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv)
        {
            if (!key.HasPrivateKey)
            {
                throw new InvalidOperationException("Key does not contain a private key");
            }

            // Only AesKey instances whose Algorithm is exactly AesCbcPkcs7 are accepted.
            if (key is AesKey)
            {
                var aesKey = ((AesKey)key);
                if (!string.Equals(key.Algorithm, SymmetricAlgorithmNames.AesCbcPkcs7, StringComparison.Ordinal))
                {
                    throw new NotSupportedException(key.Algorithm);
                }
                byte[] result;
                //
                // Performance logging
                //
                Stopwatch swPerformanceLog = null;
                if (_performanceLog)
                {
                    swPerformanceLog = new Stopwatch();
                    swPerformanceLog.Start();
                }
                //
                // Decrypt
                //
                var ctx = IntPtr.Zero;
                try
                {
                    // The context is allocated inside try so that the finally block frees it if
                    // any later native step throws.
                    ctx = NativeMethods.EVP_CIPHER_CTX_new();

                    // The cipher is always AES-256-CBC, and InternalBlob is handed to OpenSSL as
                    // the raw key bytes.
                    var cipherAlgo = NativeMethods.EVP_aes_256_cbc();
                    if (NativeMethods.EVP_DecryptInit_ex(ctx, cipherAlgo, IntPtr.Zero, aesKey.InternalBlob, iv) != 1)
                        throw new Exception();

                    // Used only as extra capacity added to the output buffers.
                    var blockSize = 128;

                    // outlen is passed by ref: it goes in as buffer capacity and comes back as
                    // bytes written. For example, 32 bytes of ciphertext get a 160-byte buffer.
                    var outlen = data.Length + blockSize;
                    var out1 = new byte[outlen];
                    if (NativeMethods.EVP_DecryptUpdate(ctx, out1, ref outlen, data, data.Length) != 1)
                        throw new Exception();

                    var final_len = blockSize;
                    var final = new byte[final_len];
                    // The final step checks and strips the PKCS#7 padding. A wrong key, IV or
                    // padding makes it return something other than 1, which surfaces as a bare
                    // Exception.
                    if (NativeMethods.EVP_DecryptFinal_ex(ctx, final, ref final_len) != 1)
                        throw new Exception();

                    // Only the written prefix of each buffer is kept, so the slack capacity never
                    // reaches the result.
                    result = out1.Take(outlen).Concat(final.Take(final_len)).ToArray();
                }
                finally
                {
                    // The context is freed exactly once and the handle zeroed.
                    if (ctx != IntPtr.Zero)
                    {
                        NativeMethods.EVP_CIPHER_CTX_free(ctx);
                        ctx = IntPtr.Zero;
                    }
                }
                //
                // Log performance timer
                //
                if (_performanceLog)
                {
                    swPerformanceLog.Stop();
                    DecryptPerformanceEvent.Log(key.Algorithm, swPerformanceLog.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                }
                return result;
            }
            // Reached for every key that is not an AesKey.
            throw new NotSupportedException(key.GetType().FullName);
        }

        /// <summary>
        /// Mirror of Decrypt with the EVP encrypt calls. Unlike Decrypt, it does not require
        /// HasPrivateKey.
        /// </summary>
        public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv)
        {
            if (key is AesKey)
            {
                var aesKey = ((AesKey)key);
                if (!string.Equals(key.Algorithm, SymmetricAlgorithmNames.AesCbcPkcs7, StringComparison.Ordinal))
                {
                    throw new NotSupportedException(key.Algorithm);
                }
                byte[] result;
                //
                // Performance logging
                //
                Stopwatch swPerformanceLog = null;
                if (_performanceLog)
                {
                    swPerformanceLog = new Stopwatch();
                    swPerformanceLog.Start();
                }
                //
                // Encrypt
                //
                var ctx = IntPtr.Zero;
                try
                {
                    ctx = NativeMethods.EVP_CIPHER_CTX_new();

                    var cipherAlgo = NativeMethods.EVP_aes_256_cbc();
                    if (NativeMethods.EVP_EncryptInit_ex(ctx, cipherAlgo, IntPtr.Zero, aesKey.InternalBlob, iv) != 1)
                        throw new Exception();

                    var blockSize = 128;

                    // Capacity is the input length plus 127. For example, a 20-byte plaintext gets
                    // a 147-byte buffer.
                    var outlen = data.Length + blockSize - 1;
                    var out1 = new byte[outlen];
                    if (NativeMethods.EVP_EncryptUpdate(ctx, out1, ref outlen, data, data.Length) != 1)
                        throw new Exception();

                    var final_len = blockSize;
                    var final = new byte[final_len];
                    // The final step emits the last padded block. Under PKCS#7 a plaintext that is
                    // a whole number of 16-byte blocks gains a full extra block, so 32 bytes of
                    // input give 48 bytes of ciphertext.
                    if (NativeMethods.EVP_EncryptFinal_ex(ctx, final, ref final_len) != 1)
                        throw new Exception();

                    // The result joins the bytes written by the update and final steps.
                    result = out1.Take(outlen).Concat(final.Take(final_len)).ToArray();
                }
                finally
                {
                    if (ctx != IntPtr.Zero)
                    {
                        NativeMethods.EVP_CIPHER_CTX_free(ctx);
                        ctx = IntPtr.Zero;
                    }
                }
                //
                // Log performance timer
                //
                if (_performanceLog)
                {
                    swPerformanceLog.Stop();
                    EncryptPerformanceEvent.Log(key.Algorithm, swPerformanceLog.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                }
                return result;
            }
            throw new NotSupportedException(key.GetType().FullName);
        }

        /// <summary>
        /// Hashes data with the hash paired to the key's algorithm, then signs that digest
        /// natively. The EC result is r followed by s, each left-padded to KeySize bytes. The RSA
        /// result is a PKCS#1 signature trimmed to the length OpenSSL reports. A private key is
        /// required before the key type is even checked.
        /// </summary>
        public byte[] Sign(ICryptographicKey key, byte[] data)
        {
            if (!key.HasPrivateKey)
            {
                throw new InvalidOperationException("Key does not contain a private key");
            }

            if (key is EllipticCurveKey)
            {
                var ellipticCurveKey = (EllipticCurveKey)key;
                string p;
                // The two-argument string.Equals compares ordinally, matching the explicit ordinal
                // comparisons elsewhere.
                if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.EcdsaP256Sha256))
                {
                    p = HashAlgorithmNames.Sha256;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.EcdsaP384Sha384))
                {
                    p = HashAlgorithmNames.Sha384;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.EcdsaP521Sha512))
                {
                    p = HashAlgorithmNames.Sha512;
                }
                else
                {
                    throw new NotSupportedException(key.Algorithm);
                }
                //
                // Performance logging
                //
                Stopwatch swPerformanceLog = null;
                if (_performanceLog)
                {
                    swPerformanceLog = new Stopwatch();
                    swPerformanceLog.Start();
                }
                //
                // Sign
                //
                var hashValue = _service.OpenHashAlgorithm(p).HashData(data);

                // These arrays are replaced after signing with arrays sized to the actual byte
                // lengths of r and s.
                var sigRBytes = new byte[ellipticCurveKey.KeySize];
                var sigSBytes = new byte[ellipticCurveKey.KeySize];

                var sig = IntPtr.Zero;
                try
                {
                    // The native key is disposed right after signing. The signature is a separate
                    // native allocation, freed in the finally block.
                    using (var openSSLKey = ellipticCurveKey.CreateOpenSSLKey(privateKey: true))
                    {
                        sig = NativeMethods.ECDSA_do_sign(hashValue, hashValue.Length, openSSLKey.ECKey);
                    }
                    if (sig == IntPtr.Zero)
                    {
                        throw new Exception("Failed to create signature");
                    }

                    // Reads the r and s BIGNUM pointers from the first two pointer-sized fields of
                    // the ECDSA_SIG structure, in that order.
                    var sigR = Marshal.ReadIntPtr(sig);
                    var sigS = Marshal.ReadIntPtr(sig, IntPtr.Size);
                    // BN_num_bytes gives the minimal big-endian length, so leading zero bytes are
                    // dropped. For example, a P-256 r whose top byte is zero comes out 31 bytes
                    // long.
                    sigRBytes = new byte[NativeMethods.BN_num_bytes(sigR)];
                    sigSBytes = new byte[NativeMethods.BN_num_bytes(sigS)];

                    // BN_bn2bin returns the number of bytes it wrote. Any count other than the
                    // array length is treated as failure.
                    if (NativeMethods.BN_bn2bin(sigR, sigRBytes) != sigRBytes.Length)
                    {
                        throw new Exception("Failed to get r from signature");
                    }
                    if (NativeMethods.BN_bn2bin(sigS, sigSBytes) != sigSBytes.Length)
                    {
                        throw new Exception("Failed to get s from signature");
                    }
                }
                finally
                {
                    if (sig != IntPtr.Zero)
                    {
                        NativeMethods.ECDSA_SIG_free(sig);
                        sig = IntPtr.Zero;
                    }
                }
                // Each half is left-padded to KeySize so the result always has length 2*KeySize.
                // For example, with KeySize 32, a 31-byte r and a 32-byte s give one zero byte,
                // then r, then s, for 64 bytes. A half longer than KeySize throws
                // InvalidOperationException.
                var result = EnsureByteLengthBE(sigRBytes, sigRBytes.Length, ellipticCurveKey.KeySize).Concat(EnsureByteLengthBE(sigSBytes, sigSBytes.Length, ellipticCurveKey.KeySize)).ToArray();
                //
                // Log performance timer
                //
                if (_performanceLog)
                {
                    swPerformanceLog.Stop();
                    SignPerformanceEvent.Log(key.Algorithm, swPerformanceLog.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                }
                return result;
            }
            if (key is RsaKey)
            {
                int pType;
                string p;
                if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha1))
                {
                    p = HashAlgorithmNames.Sha1;
                    // The NID tells RSA_sign which DigestInfo to wrap around the digest, so it
                    // must name the same hash as p.
                    pType = NativeMethods.NID_sha1;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha256))
                {
                    p = HashAlgorithmNames.Sha256;
                    pType = NativeMethods.NID_sha256;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha384))
                {
                    p = HashAlgorithmNames.Sha384;
                    pType = NativeMethods.NID_sha384;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha512))
                {
                    p = HashAlgorithmNames.Sha512;
                    pType = NativeMethods.NID_sha512;
                }
                else
                {
                    throw new NotSupportedException(key.Algorithm);
                }
                //
                // Performance logging
                //
                Stopwatch swPerformanceLog = null;
                if (_performanceLog)
                {
                    swPerformanceLog = new Stopwatch();
                    swPerformanceLog.Start();
                }
                var hashValue = _service.OpenHashAlgorithm(p).HashData(data);
                byte[] result;
                using (var openSSLKey = ((RsaKey)key).CreateOpenSSLKey())
                {
                    // sigLen starts as the modulus size in bytes and is updated by RSA_sign to the
                    // number of bytes actually written.
                    var sigLen = (uint)NativeMethods.RSA_size(openSSLKey.Key);

                    var sig = new byte[(int)sigLen];
                    if (NativeMethods.RSA_sign(pType, hashValue, (uint)hashValue.Length, sig, ref sigLen, openSSLKey.Key) != 1)
                    {
                        // Takes the latest OpenSSL error code and renders it into a message of at
                        // most 200 characters for the exception.
                        var err = NativeMethods.ERR_get_error();
                        var errorStr = new System.Text.StringBuilder(200);
                        NativeMethods.ERR_error_string_n(err, errorStr, 200);
                        throw new Exception(errorStr.ToString());
                    }

                    // The signature is trimmed to the length RSA_sign reported.
                    result = sig.Take((int) sigLen).ToArray();
                }                
                //
                // Log performance timer
                //
                if (_performanceLog)
                {
                    swPerformanceLog.Stop();
                    SignPerformanceEvent.Log(key.Algorithm, swPerformanceLog.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                }
                return result;
            }
            // Reached for keys that are neither EllipticCurveKey nor RsaKey.
            throw new NotSupportedException(key.GetType().FullName);
        }

        /// <summary>
        /// Left-pads a big-endian byte sequence with zeros so it spans targetLength bytes. Padding
        /// is computed from inputLength, but all of input follows the zeros whatever inputLength
        /// says. The return value is a lazy sequence, which callers materialize with ToArray.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<byte> EnsureByteLengthBE(System.Collections.Generic.IEnumerable<byte> input, int inputLength, int targetLength)
        {
            if (inputLength > targetLength)
            {
                throw new InvalidOperationException("inputLength > targetLength");
            }
            var delta = targetLength - inputLength;
            if (delta > 0)
            {
                // For example, inputLength 30 and targetLength 32 give a delta of 2, so two zero
                // bytes precede input.
                return new byte[delta].Concat(input);
            }
            return input;
        }

        /// <summary>
        /// Verifies an EC signature in Sign's format (r followed by s, each KeySize bytes) or an
        /// RSA PKCS#1 signature over the digest of data. Returns true or false. A native EC error
        /// throws, while any RSA result other than 1 returns false. No private key is required.
        /// </summary>
        public bool VerifySignature(ICryptographicKey key, byte[] data, byte[] signature)
        {
            if (key is EllipticCurveKey)
            {
                var ellipticCurveKey = (EllipticCurveKey)key;
                string p;
                if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.EcdsaP256Sha256))
                {
                    p = HashAlgorithmNames.Sha256;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.EcdsaP384Sha384))
                {
                    p = HashAlgorithmNames.Sha384;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.EcdsaP521Sha512))
                {
                    p = HashAlgorithmNames.Sha512;
                }
                else
                {
                    throw new NotSupportedException(key.Algorithm);
                }
                //
                // Performance logging
                //
                Stopwatch swPerformanceLog = null;
                if (_performanceLog)
                {
                    swPerformanceLog = new Stopwatch();
                    swPerformanceLog.Start();
                }
                //
                // Verify
                //
                var hashValue = _service.OpenHashAlgorithm(p).HashData(data);

                // The first KeySize bytes are r and the next KeySize bytes are s. A shorter
                // signature yields short or empty arrays instead of an exception, and bytes beyond
                // 2*KeySize are ignored.
                var sigR = signature.Take(ellipticCurveKey.KeySize).ToArray();
                var sigS = signature.Skip(ellipticCurveKey.KeySize).Take(ellipticCurveKey.KeySize).ToArray();

                int verify;

                var sig = IntPtr.Zero;
                try
                {
                    // The code relies on ECDSA_SIG_new having allocated the r and s BIGNUMs. Their
                    // pointers are read out and filled in place.
                    sig = NativeMethods.ECDSA_SIG_new();
                    var sigR1 = Marshal.ReadIntPtr(sig);
                    var sigS1 = Marshal.ReadIntPtr(sig, IntPtr.Size);
                    // Given an existing BIGNUM, BN_bin2bn fills it and returns that same pointer.
                    // Any other return value counts as failure.
                    if (NativeMethods.BN_bin2bn(sigR, sigR.Length, sigR1) != sigR1)
                    {
                        throw new Exception("Failed to set r");
                    }
                    if (NativeMethods.BN_bin2bn(sigS, sigS.Length, sigS1) != sigS1)
                    {
                        throw new Exception("Failed to set s");
                    }

                    // Verification needs only the public part of the key.
                    using (var openSSLKey = ellipticCurveKey.CreateOpenSSLKey(privateKey: false))
                    {
                        verify = NativeMethods.ECDSA_do_verify(hashValue, hashValue.Length, sig, openSSLKey.ECKey);
                    }
                }
                finally
                {
                    if (sig != IntPtr.Zero)
                    {
                        NativeMethods.ECDSA_SIG_free(sig);
                        sig = IntPtr.Zero;
                    }
                }
                //
                // Log performance timer
                //
                if (_performanceLog)
                {
                    swPerformanceLog.Stop();
                    VerifySignaturePerformanceEvent.Log(key.Algorithm, swPerformanceLog.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                }
                // ECDSA_do_verify returns 1 for a valid signature, 0 for an invalid one and -1 on
                // error. The error case throws, after the timing has been logged.
                if (verify == 1)
                    return true;
                if (verify == 0)
                    return false;

                throw new Exception("Failed to verify signature");
            }
            else if (key is RsaKey)
            {
                var rsaKey = ((RsaKey)key);
                int pType;
                string p;
                if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha1))
                {
                    p = HashAlgorithmNames.Sha1;
                    pType = NativeMethods.NID_sha1;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha256))
                {
                    p = HashAlgorithmNames.Sha256;
                    pType = NativeMethods.NID_sha256;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha384))
                {
                    p = HashAlgorithmNames.Sha384;
                    pType = NativeMethods.NID_sha384;
                }
                else if (string.Equals(key.Algorithm, AsymmetricAlgorithmNames.RsaSignPkcs1Sha512))
                {
                    p = HashAlgorithmNames.Sha512;
                    pType = NativeMethods.NID_sha512;
                }
                else
                {
                    throw new NotSupportedException(key.Algorithm);
                }
                //
                // Performance logging
                //
                Stopwatch swPerformanceLog = null;
                if (_performanceLog)
                {
                    swPerformanceLog = new Stopwatch();
                    swPerformanceLog.Start();
                }
                var hashValue = _service.OpenHashAlgorithm(p).HashData(data);
                bool r;
                using (var openSSLKey = rsaKey.CreateOpenSSLKey())
                {
                    // RSA_verify checks the signature against the digest wrapped in pType's
                    // DigestInfo. Any result other than 1, including a native error, counts as
                    // false.
                    r = NativeMethods.RSA_verify(pType, hashValue, (uint)hashValue.Length, signature, (uint)signature.Length, openSSLKey.Key) == 1;
                }
                //
                // Log performance timer
                //
                if (_performanceLog)
                {
                    swPerformanceLog.Stop();
                    VerifySignaturePerformanceEvent.Log(key.Algorithm, swPerformanceLog.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
                }
                return r;
            }
            // Reached for keys that are neither EllipticCurveKey nor RsaKey.
            throw new NotSupportedException(key.GetType().FullName);
        }
    }
}
