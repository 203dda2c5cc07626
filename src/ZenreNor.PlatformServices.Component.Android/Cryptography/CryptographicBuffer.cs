using ZenreNor.PlatformServices.Component.Interface;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

using ZenreNor.Logging;
using CSComponentPerformance = ZenreNor.Logging.CSComponentPerformance;
using System.Diagnostics;
using System.Globalization;
using System.Security.Cryptography;

namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    /// <summary>
    /// Source of random bytes from the platform cryptographic RNG, with optional timing.
    /// </summary>
    public class CryptographicBuffer : ICryptographicBuffer
    {
        private readonly ICryptoService _cryptoService;
        private readonly bool _performanceLog;

        public CryptographicBuffer(ICryptoService cryptoService)
        {
            _cryptoService = cryptoService;

            if (cryptoService is ICryptoServiceOptionsProvider cryptoServiceOptionsProvider)
            {
                // It should always be the case that the CryptoService is an ICryptoServiceOptionsProvider,
                // but it's an interesting question if we should force all CryptoEngine implementations
                // to implement this interface, so to be safe we just check here.
                _performanceLog = (cryptoServiceOptionsProvider.Options?.EnablePerformanceLogging == true);
            }
        }


        /// <summary>
        /// A length of zero returns an empty array. The timing covers allocation and filling.
        /// </summary>
        public byte[] GenerateRandom(uint length)
        {
            Stopwatch stopWatch = null;
            if (_performanceLog)
            {
                stopWatch = new Stopwatch();
                stopWatch.Start();
            }

            var result = new byte[length];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(result);

            }

            if (_performanceLog)
            {
                stopWatch.Stop();
                CSComponentPerformance.GenerateRandomPerformanceEvent.Log(stopWatch.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
            }

            return result;
        }
    }
}
