/*
 * Derives a shared key from this side's private key and a peer's public key using elliptic-curve
 * Diffie-Hellman. Both keys are converted to Bouncy Castle parameters, and the raw agreement value
 * is encoded big-endian at a fixed width. Those bytes are then hashed through the crypto service
 * with the algorithm named by HashAlgorithm, which must be set before DeriveKeyMaterial is called.
 */
using System;
using System.Linq;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;
using Org.BouncyCastle.Crypto.Agreement;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;

namespace ZenreNor.PlatformServices.Component.Cryptography.Interface
{
    /// <summary>
    /// Elliptic Curve private key agreement algorithm.
    /// </summary>
    public sealed class ECDiffieHellmanCng
    {
        private CngKey _privateKey;

        private ICryptoService _cryptoService;


        public ECDiffieHellmanCng(CngKey privateKey, ICryptoService cryptoService)
        {
            if (privateKey == null)
            {
                throw new ArgumentNullException("privateKey");
            }
            else if (cryptoService == null)
            {
                throw new ArgumentNullException("cryptoService");
            }

            this._privateKey = privateKey;
            this._cryptoService = cryptoService;
        }


        /// <summary>
        /// Both sides produce the same output only if they use the same curve and the same
        /// HashAlgorithm; the returned bytes are the hash, not the raw agreement value.
        /// </summary>
        public byte[] DeriveKeyMaterial(CngKey otherPublicKey)
        {
            ECPrivateKeyParameters privateKey = this._privateKey.ToPrivateKey();
            ECPublicKeyParameters publicKey = otherPublicKey.ToPublicKey();

            var basicAgreement = new ECDHBasicAgreement();
            basicAgreement.Init(privateKey);
            BigInteger agreement = basicAgreement.CalculateAgreement(publicKey);

            // Width in bytes of the curve order, rounded up: a 256-bit order gives 32, and a
            // 521-bit order gives ceil(65.125) = 66.
            int byteSize = (int)Math.Ceiling(privateKey.Parameters.Curve.Order.BitLength / 8.0);
            byte[] secretBytes = GetBytes(agreement, byteSize).ToArray();

            if (String.IsNullOrEmpty(this.HashAlgorithm))
            {
                throw new InvalidOperationException("No HashAlgorithm set");
            }

            return _cryptoService.OpenHashAlgorithm(this.HashAlgorithm).HashData(secretBytes);
        }


        /// <summary>
        /// Encode a bigint into a byte array of a fixed size.
        /// For example a 256-bit key is given the size of 32 bytes. If the bigint uses 28 bytes it is
        /// prefixed with 4 zero bytes.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<byte> GetBytes(BigInteger bi, int size)
        {
            byte[] valueBytes = bi.ToByteArrayUnsigned();

            // When the value already fills size bytes or more, n is zero or negative and the bytes
            // are returned unpadded.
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


        public string HashAlgorithm
        {
            get;
            set;
        }
    }
}
