/*
 * Signs and verifies data with ECDSA over a CngKey, which is turned into Bouncy Castle private
 * parameters for signing or public parameters for verifying. Both paths hash the data with the
 * crypto service's algorithm named by HashAlgorithm, so signer and verifier must set the same
 * name. Signatures have a fixed layout of r followed by s, each left-padded with zeros to the byte
 * width of the curve order.
 */
using System;
using System.Linq;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Math;

namespace ZenreNor.PlatformServices.Component.Cryptography.Interface
{
    /// <summary>
    /// Elliptic Curve digital signature algorithm.
    /// </summary>
    public sealed class ECDsaCng
    {

        private CngKey _key;

        private ICryptoService _cryptoService;


        public ECDsaCng(CngKey privateOrPublicKey, ICryptoService cryptoService)
        {
            if (privateOrPublicKey == null)
            {
                throw new ArgumentNullException("privateOrPublicKey");
            }
            else if (cryptoService == null)
            {
                throw new ArgumentNullException("cryptoService");
            }

            this._key = privateOrPublicKey;
            this._cryptoService = cryptoService;
        }


        public byte[] SignData(byte[] data)
        {
            ECPrivateKeyParameters privateKey = this._key.ToPrivateKey();

            byte[] hash = _cryptoService.OpenHashAlgorithm(this.HashAlgorithm).HashData(data);

            var signer = new ECDsaSigner();
            // The true flag selects signing, and PlatformRandom supplies the random values the
            // signer draws, taken from the crypto service's random source.
            signer.Init(true, new ParametersWithRandom(privateKey, new PlatformRandom(_cryptoService)));
            BigInteger[] rs = signer.GenerateSignature(hash);

            int byteSize = (int)Math.Ceiling(privateKey.Parameters.Curve.Order.BitLength / 8.0);
            // A 256-bit order gives 32 bytes for each half, so the signature is 64 bytes, with r
            // in bytes 0..31 and s in bytes 32..63.
            return GetBytes(rs[0], byteSize).Concat(GetBytes(rs[1], byteSize)).ToArray();
        }


        /// <summary>
        /// Encode a bigint into a byte array of a fixed size.
        /// For example a 256-bit key is given the size of 32 bytes. If the bigint uses 28 bytes it is
        /// prefixed with 4 zero bytes.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<byte> GetBytes(BigInteger bi, int size)
        {
            byte[] valueBytes = bi.ToByteArrayUnsigned();

            int n = size - valueBytes.Length;
            if (n > 0)
            {
                return new byte[n].Concat(valueBytes);
            }
            else
            {
                return valueBytes;
            }
        }


        public bool VerifyData(byte[] data, byte[] signature)
        {
            ECPublicKeyParameters publicKey = this._key.ToPublicKey();

            int byteSize = (int)Math.Ceiling(publicKey.Parameters.Curve.Order.BitLength / 8.0);

            // Any other length is rejected before hashing, so a 256-bit order requires exactly a
            // 64-byte signature.
            if (signature.Length != byteSize * 2)
            {
                throw new ArgumentException("signature has unexpected length");
            }

            byte[] hash = _cryptoService.OpenHashAlgorithm(this.HashAlgorithm).HashData(data);

            // The sign argument 1 reads each half as an unsigned big-endian number, matching the
            // ToByteArrayUnsigned encoding used by GetBytes.
            BigInteger r = new BigInteger(1, signature.Take(byteSize).ToArray());
            BigInteger s = new BigInteger(1, signature.Skip(byteSize).Take(byteSize).ToArray());

            var verifier = new ECDsaSigner();
            verifier.Init(false, publicKey);
            return verifier.VerifySignature(hash, r, s);
        }


        public string HashAlgorithm
        {
            get;
            set;
        }
    }
}
