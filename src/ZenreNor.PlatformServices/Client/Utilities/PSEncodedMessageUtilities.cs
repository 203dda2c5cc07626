/*
 * Packs raw bytes into a PSEncodedMessage and back. CreateEncodedData compresses the data with the
 * chosen mode, optionally AES-CBC encrypts it with a secret and a fresh IV, and signs a byte
 * string built from the encryption flag, compression name, IV and data. Decode verifies that
 * signature with the key, then decrypts and decompresses in reverse order. Both sides must build
 * the signed bytes the same way, and LZ4 is taken from the shared compression service provider.
 */
namespace ZenreNor.PlatformServices.Client.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;

    using ZenreNor.PlatformServices.Client.Compression;
    using ZenreNor.PlatformServices.Component.Interface.Compression;
    using CompressionServiceProvider = ZenreNor.PlatformServices.Client.Compression.CompressionServiceProvider;
    using ZenreNor.PlatformServices.Component.Interface.Cryptography;
    using ZenreNor.PlatformServices.Shared.Connectivity;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// Provides utility methods for <see cref="PSEncodedMessage"/>.
    /// </summary>
    public static class PSEncodedMessageUtilities
    {
        /// <summary>
        /// Creates a <see cref="PSEncodedMessage"/> based on the given inpput.
        /// </summary>
        /// <param name="cryptoService">Cryptography service.</param>
        /// <param name="data">Raw data.</param>
        /// <param name="key">Key.</param>
        /// <param name="compression">Compression-mode.</param>
        /// <returns>Encoded message.</returns>
        public static PSEncodedMessage CreateEncodedData(ICryptoService cryptoService, byte[] data, ICryptographicKey key, ClientCompressionMode compression)
        {
            if (cryptoService == null)
            {
                throw new ArgumentNullException("cryptoService");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // Passing null as the secret selects the unencrypted path, so the data is only
            // compressed and signed, and IsEncrypted ends up false.
            return CreateEncodedDataInternal(cryptoService, data, key, compression, null);
        }
        /// <summary>
        /// Creates a <see cref="PSEncodedMessage"/> based on the given inpput.
        /// </summary>
        /// <param name="cryptoService">Cryptography service.</param>
        /// <param name="data">Raw data.</param>
        /// <param name="key">Key.</param>
        /// <param name="compression">Compression-mode.</param>
        /// <param name="secret">Secret used for AES-CBC encryption.</param>
        /// <returns>Encoded message.</returns>
        public static PSEncodedMessage CreateEncodedData(ICryptoService cryptoService, byte[] data, ICryptographicKey key, ClientCompressionMode compression, byte[] secret)
        {
            if (cryptoService == null)
            {
                throw new ArgumentNullException("cryptoService");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // This overload always encrypts, so a missing secret is rejected here rather than
            // quietly producing an unencrypted message.
            if (secret == null)
            {
                throw new ArgumentNullException("secret");
            }

            return CreateEncodedDataInternal(cryptoService, data, key, compression, secret);
        }
        /// <summary>
        /// Compresses first, then optionally encrypts, then signs the final bytes. Decode undoes
        /// these steps in reverse order, so the order here must stay in step with it.
        /// </summary>
        private static PSEncodedMessage CreateEncodedDataInternal(ICryptoService cryptoService, byte[] data, ICryptographicKey key, ClientCompressionMode compression, byte[] secret)
        {
            PSEncodedMessage result = new PSEncodedMessage();

            switch (compression)
            {
                case ClientCompressionMode.Deflate:
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The inner using must end before ms.ToArray is read, because disposing
                        // the deflate stream writes its last compressed block. Passing true for
                        // leaveOpen keeps ms usable after that.
                        using (DeflateStream ds = new DeflateStream(ms, CompressionLevel.Fastest, true))
                        {
                            ds.Write(data, 0, data.Length);
                        }

                        data = ms.ToArray();
                    }
                    break;

                case ClientCompressionMode.GZip:
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Follows the same pattern as Deflate, because the GZip output is only
                        // complete once gz has been disposed.
                        using (GZipStream gz = new GZipStream(ms, CompressionLevel.Fastest, true))
                        {
                            gz.Write(data, 0, data.Length);
                        }

                        data = ms.ToArray();
                    }
                    break;

                case ClientCompressionMode.LZ4:
                    // The LZ4 codec comes from the shared compression service provider instance
                    // rather than from the framework.
                    ILZ4Compression lz4 = CompressionServiceProvider.Instance.GetService<ILZ4Compression>();
                    data = lz4.Compress(data);
                    break;

                case ClientCompressionMode.None:
                    break;

                default:
                    // Any enum value without a case here, such as one cast from an integer, fails
                    // with the mode name as the message.
                    throw new NotSupportedException(compression.ToString());
            }

            if (secret != null)
            {
                // Create AES key
                byte[] aesKeyIV = cryptoService.CryptographicBuffer.GenerateRandom(16u);
                // The secret serves directly as the symmetric key material. A fresh IV is drawn
                // for each message, so it must travel with the message in result.IV.
                ICryptographicKey aesKey = cryptoService.OpenSymmetricAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7).CreateSymmetricKey(secret);
                data = cryptoService.CryptographicEngine.Encrypt(aesKey, data, aesKeyIV);

                // Set IV and encrypted flag
                result.IV = aesKeyIV;
            }

            // Set data
            result.Data = data;
            result.Compression = compression;
            // IsEncrypted depends only on whether a secret was supplied, not on the compression
            // mode.
            result.IsEncrypted = secret != null;

            // Create message-signature
            string encryptedString = secret == null ? "0" : "1";
            // The compression part of the signature is the enum name in lower case; for example,
            // GZip gives "gzip".
            string compressionString = compression.ToString().ToLowerInvariant();
            IEnumerable<byte> messageSignatureBytes;
            // The signed bytes are "1" or "0", then the lowercase compression name, then the IV
            // when encrypted, then the final data. For example, unencrypted GZip signs the UTF-8
            // bytes of "0gzip" followed by the compressed bytes. Decode rebuilds exactly this
            // layout, so both must change together.
            if (secret != null)
            {
                messageSignatureBytes = PSEncodingHelper.UTF8.GetBytes(encryptedString).Concat(PSEncodingHelper.UTF8.GetBytes(compressionString)).Concat(result.IV).Concat(data);
            }
            else
            {
                messageSignatureBytes = PSEncodingHelper.UTF8.GetBytes(encryptedString).Concat(PSEncodingHelper.UTF8.GetBytes(compressionString)).Concat(data);
            }
            // The signature covers the ciphertext and the IV, so a receiver can check them before
            // decrypting.
            result.Signature = cryptoService.CryptographicEngine.Sign(key, messageSignatureBytes.ToArray());

            return result;
        }

        /// <summary>
        /// Decodes a given message.
        /// </summary>
        /// <param name="message">Encoded message.</param>
        /// <param name="cryptoService">Cryptography service.</param>
        /// <param name="key">Key.</param>
        /// <param name="secret">Secret used for AES-CBC decryption.</param>
        /// <returns>Decoded data.</returns>
        public static byte[] Decode(PSEncodedMessage message, ICryptoService cryptoService, ICryptographicKey key, byte[] secret)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (cryptoService == null)
            {
                throw new ArgumentNullException("cryptoService");
            }

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // The secret is required even when the message's IsEncrypted flag is false; it is only
            // used when the flag is set.
            if (secret == null)
            {
                throw new ArgumentNullException("secret");
            }

            // Create message-signature
            string encryptedString = message.IsEncrypted ? "1" : "0";
            // Rebuilds the byte layout that CreateEncodedDataInternal signed, taken from the
            // message's own flag, compression mode, IV and data. Changing any of these makes
            // verification fail.
            string compressionString = message.Compression.ToString().ToLowerInvariant();

            IEnumerable<byte> messageSignatureBytes;
            if (message.IsEncrypted)
            {
                messageSignatureBytes = PSEncodingHelper.UTF8.GetBytes(encryptedString).Concat(PSEncodingHelper.UTF8.GetBytes(compressionString)).Concat(message.IV).Concat(message.Data);
            }
            else
            {
                messageSignatureBytes = PSEncodingHelper.UTF8.GetBytes(encryptedString).Concat(PSEncodingHelper.UTF8.GetBytes(compressionString)).Concat(message.Data);
            }

            // Verification runs before decryption and decompression, so a message with a bad
            // signature is rejected before its data is processed.
            if (!cryptoService.CryptographicEngine.VerifySignature(key, messageSignatureBytes.ToArray(), message.Signature))
            {
                throw new InvalidOperationException("Signature of encoded message is invalid.");
            }

            byte[] data = message.Data;

            // Decrypt AES key
            if (message.IsEncrypted)
            {
                // Create AES key
                ICryptographicKey aesKey = cryptoService.OpenSymmetricAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7).CreateSymmetricKey(secret);
                // Uses the IV carried in the message. The secret must match the one used when
                // encoding to recover the compressed bytes.
                data = cryptoService.CryptographicEngine.Decrypt(aesKey, data, message.IV);
            }

            switch (message.Compression)
            {
                case ClientCompressionMode.Deflate:
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Disposing the decompression stream also disposes the MemoryStream
                        // wrapped around data, while ms collects the full output.
                        using (DeflateStream ds = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
                        {
                            ds.CopyTo(ms);
                        }

                        data = ms.ToArray();
                    }
                    break;

                case ClientCompressionMode.GZip:
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (GZipStream gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
                        {
                            gz.CopyTo(ms);
                        }

                        data = ms.ToArray();
                    }
                    break;

                case ClientCompressionMode.LZ4:
                    ILZ4Compression lz4 = CompressionServiceProvider.Instance.GetService<ILZ4Compression>();
                    data = lz4.Decompress(data);
                    break;

                case ClientCompressionMode.None:
                    break;

                default:
                    // An unknown mode is only rejected here, after the signature check and
                    // decryption have already run.
                    throw new NotSupportedException(message.Compression.ToString());
            }

            // When the key and secret match those used for encoding, this is the raw byte array
            // originally passed to CreateEncodedData.
            return data;
        }
    }
}
