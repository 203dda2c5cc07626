/*
 * Hashes byte arrays with MD5, SHA-1, SHA-256, SHA-384 or SHA-512 using the .NET
 * System.Security.Cryptography classes, chosen by an algorithm name fixed at construction.
 * OpenAlgorithm is the factory that rejects unknown names up front with ArgumentException.
 * HashData maps the stored name to a fresh HashAlgorithm on every call and disposes it afterward.
 * Performance logging is decided once from the crypto service's options, and each timed hash is
 * reported with the algorithm name.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using ZenreNor.Logging.CSComponentPerformance;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.PlatformServices.Component.Android.Cryptography
{
    public class HashAlgorithmProvider : IHashAlgorithmProvider
    {
        private readonly ICryptoService _cryptoService;
        private readonly string _algorithmName;
        /// <summary>
        /// Set only when the service implements ICryptoServiceOptionsProvider and its non-null
        /// Options enable performance logging.
        /// </summary>
        private readonly bool _performanceLog;

        /// <summary>
        /// The name is not validated here, so a provider built directly with an unknown name fails
        /// only when HashData throws NotSupportedException.
        /// </summary>
        public HashAlgorithmProvider(ICryptoService cryptoService, string algorithmName)
        {
            _cryptoService = cryptoService;
            _algorithmName = algorithmName;
            if (cryptoService is ICryptoServiceOptionsProvider)
            {
                var provider = ((ICryptoServiceOptionsProvider)cryptoService);
                _performanceLog = provider.Options != null && provider.Options.EnablePerformanceLogging;
            }
        }

        public string AlgorithmName => _algorithmName;

        /// <summary>
        /// A new HashAlgorithm is built for each call, so calls on one provider share no hash
        /// state.
        /// </summary>
        public byte[] HashData(byte[] data)
        {
            //
            // Create hash algorithm
            //
            System.Security.Cryptography.HashAlgorithm hashAlgorithm;
            if (string.Equals(_algorithmName, HashAlgorithmNames.Md5, StringComparison.Ordinal))
            {
                hashAlgorithm = new System.Security.Cryptography.MD5CryptoServiceProvider();
            }
            else if (string.Equals(_algorithmName, HashAlgorithmNames.Sha1, StringComparison.Ordinal))
            {
                hashAlgorithm = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            }
            else if (string.Equals(_algorithmName, HashAlgorithmNames.Sha256, StringComparison.Ordinal))
            {
                hashAlgorithm = new System.Security.Cryptography.SHA256Managed();
            }
            else if (string.Equals(_algorithmName, HashAlgorithmNames.Sha384, StringComparison.Ordinal))
            {
                hashAlgorithm = new System.Security.Cryptography.SHA384Managed();
            }
            else if (string.Equals(_algorithmName, HashAlgorithmNames.Sha512, StringComparison.Ordinal))
            {
                hashAlgorithm = new System.Security.Cryptography.SHA512Managed();
            }
            else
            {
                throw new NotSupportedException(_algorithmName);
            }
            //
            // Performance logging
            //
            Stopwatch swPerformanceLog = null;
            // Timing starts after the algorithm object is built, so only ComputeHash and disposal
            // are measured.
            if (_performanceLog)
            {
                swPerformanceLog = new Stopwatch();
                swPerformanceLog.Start();
            }
            //
            // Hash the data
            //
            byte[] result;
            // Disposes the algorithm instance as soon as the digest is computed.
            using (hashAlgorithm)
            {
                result = hashAlgorithm.ComputeHash(data);
            }            
            //
            // Log performance timer
            //
            if (_performanceLog)
            {
                swPerformanceLog.Stop();
                HashDataPerformanceEvent.Log(_algorithmName, swPerformanceLog.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
            }
            return result;
        }

        public static IHashAlgorithmProvider OpenAlgorithm(string algorithm, ICryptoService cryptoService)
        {
            // Names are compared ordinally, so a differently cased name is rejected. This list
            // must stay in step with the branches in HashData.
            if (string.Equals(algorithm, HashAlgorithmNames.Md5, StringComparison.Ordinal) || 
                string.Equals(algorithm, HashAlgorithmNames.Sha1, StringComparison.Ordinal) ||
                string.Equals(algorithm, HashAlgorithmNames.Sha256, StringComparison.Ordinal) || 
                string.Equals(algorithm, HashAlgorithmNames.Sha384, StringComparison.Ordinal) || 
                string.Equals(algorithm, HashAlgorithmNames.Sha512, StringComparison.Ordinal))
            {
                return new HashAlgorithmProvider(cryptoService, algorithm);
            }

            throw new ArgumentException($"Unsupported algorithm: {algorithm}");
        }
    }
}
