/*
 * Produces a new random 32-byte (256-bit) key from the platform's cryptographic buffer on each
 * call.
 */
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.Mobile.Core.Encryption
{
    internal static class KeyGeneratorFactory
    {
        public static byte[] Generate()
        {
            return CryptoServiceProvider.Instance.CryptographicBuffer.GenerateRandom(256/8);
        }
    }
}
