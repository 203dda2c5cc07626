/*
 * Checks RsaKey's conversion of RSAParameters into CSP key blobs by comparing its bytes with the
 * blob RSACryptoServiceProvider exports for the same key, and checks that a public blob taken from
 * a private key can be imported again. Two cases give parameters whose byte lengths differ from
 * the blob's slots: a modulus with an extra leading zero byte, and CRT parts one byte short.
 * CreateBlob must strip or pad these to produce the same bytes.
 */
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Xunit;
using ZenreNor.PlatformServices.Component.Android.Cryptography;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.Tests.Platform
{
    /// <summary>
    /// The Android crypto service's RSA key blobs, read and written as the key blobs of .NET's RSACryptoServiceProvider.
    /// </summary>
    public class CryptographyTests
    {
        /// <summary>
        /// Algorithm ids handed to CreateBlob; the key-exchange one is used wherever the result is
        /// compared with ExportCspBlob's output.
        /// </summary>
        private const uint CalgRsaSign = 0x2400, CalgRsaKeyx = 0xA400;

        [Fact]
        public void ModulusWithALeadingZeroByteGivesThePublicBlob()
        {
            using var rsa = new RSACryptoServiceProvider(2048);
            var parameters = rsa.ExportParameters(false);
            // Prepends one zero byte, so the modulus is one byte longer than a 2048-bit key's
            // 256-byte slot.
            var withZero = new RSAParameters { Modulus = new byte[1].Concat(parameters.Modulus).ToArray(), Exponent = parameters.Exponent };

            Assert.Equal(rsa.ExportCspBlob(false), RsaKey.CreateBlob(withZero, false, CalgRsaKeyx));
        }

        [Fact]
        public void CrtPartOneByteShorterThanItsSlotGivesThePrivateBlob()
        {
            RSACryptoServiceProvider rsa;
            RSAParameters p;
            // Regenerates 512-bit keys until at least one of DP, DQ or InverseQ starts with a zero
            // byte, so Short below really shortens a part; the loop stops as soon as any one of
            // the three does.
            do { rsa = new RSACryptoServiceProvider(512); p = rsa.ExportParameters(true); } while (p.DP[0] != 0 && p.DQ[0] != 0 && p.InverseQ[0] != 0);
            static byte[] Short(byte[] part) => part[0] == 0 ? part.Skip(1).ToArray() : part;
            var shortParts = new RSAParameters { Modulus = p.Modulus, Exponent = p.Exponent, P = p.P, Q = p.Q, DP = Short(p.DP), DQ = Short(p.DQ), InverseQ = Short(p.InverseQ), D = p.D };

            Assert.Equal(rsa.ExportCspBlob(true), RsaKey.CreateBlob(shortParts, true, CalgRsaKeyx));
        }

        [Fact]
        public void PublicBlobOfAPrivateKeyIsReadAsAPublicKey()
        {
            using var rsa = new RSACryptoServiceProvider(2048);
            var key = RsaKey.CreateKey(rsa.ExportParameters(true), AsymmetricAlgorithmNames.RsaSignPkcs1Sha256, true);
            // The instance CreateBlob is non-public, so reflection calls it with false and the
            // signing id to get the public part of the private key.
            var publicBlob = (byte[])typeof(RsaKey).GetMethod("CreateBlob", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(key, new object[] { false, CalgRsaSign });

            using var reader = new RSACryptoServiceProvider();
            reader.ImportCspBlob(publicBlob);
            Assert.Equal(rsa.ExportParameters(false).Modulus, reader.ExportParameters(false).Modulus);
        }
    }
}
