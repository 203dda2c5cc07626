/*
 * Adapts the crypto service's random byte generator to Bouncy Castle's SecureRandom, so library
 * code such as the ECDSA signer draws from that source. Each integer or double result comes from
 * four fresh bytes converted with BitConverter, while NextBytes fills the caller's buffer with one
 * request.
 */
using System;
using Org.BouncyCastle.Security;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Component.Cryptography.Interface
{
    public sealed class PlatformRandom : SecureRandom
    {
        private ICryptoService _cryptoService;

        /// <summary>
        /// Holds the latest four-byte draw; each call replaces it with the array returned by the
        /// service rather than filling it in place.
        /// </summary>
        private byte[] _uint32Buffer = new byte[4];


        public PlatformRandom(ICryptoService cryptoService)
        {
            this._cryptoService = cryptoService;
        }


        public override int Next()
        {
            int result;
            do
            {
                _uint32Buffer = _cryptoService.CryptographicBuffer.GenerateRandom(4); 
                // Masking off the sign bit gives 0..Int32.MaxValue; Int32.MaxValue itself is redrawn,
                // so the result stays in 0..Int32.MaxValue-1, the range Next() must return.
                result = BitConverter.ToInt32(_uint32Buffer, 0) & 0x7FFFFFFF;
            }
            while (result == Int32.MaxValue);
            return result;
        }


        public override void NextBytes(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            var data = _cryptoService.CryptographicBuffer.GenerateRandom((uint)buffer.Length);
            Buffer.BlockCopy(data, 0, buffer, 0, data.Length);
        }


        public override int Next(int maxValue)
        {
            if (maxValue < 0)
            {
                throw new ArgumentOutOfRangeException("maxValue");
            }

            return Next(0, maxValue);
        }


        public override int Next(int minValue, int maxValue)
        {
            if (minValue > maxValue)
            {
                throw new ArgumentOutOfRangeException("minValue");
            }

            if (minValue == maxValue)
            {
                return minValue;
            }
            else
            {
                // The difference is computed as a long because maxValue - minValue can reach 2^32
                // - 1, for example from Int32.MinValue to Int32.MaxValue.
                long diff = (long)maxValue - minValue;

                uint rand;
                long max, remainder;
                do
                {
                    _uint32Buffer = _cryptoService.CryptographicBuffer.GenerateRandom(4); 
                    rand = BitConverter.ToUInt32(_uint32Buffer, 0);
                    max = 1L + UInt32.MaxValue;
                    remainder = max % diff;
                }
                while (rand >= max - remainder);
                return (Int32)(minValue + rand % diff);
            }
        }


        public override double NextDouble()
        {
            _uint32Buffer = _cryptoService.CryptographicBuffer.GenerateRandom(4);
            // Dividing by 2^32 rather than UInt32.MaxValue keeps the result at least 0 and
            // strictly below 1.
            return BitConverter.ToUInt32(_uint32Buffer, 0) / (1 + (double)UInt32.MaxValue);
        }
    }
}
