/*
 * Encrypts and decrypts strings and serialized objects with AES in CBC mode with PKCS7 padding,
 * and hashes strings and serialized objects with SHA-256. Every encrypt or decrypt call goes
 * through GetEncryptionKeyAsync. That method returns a key from an in-memory cache, reads it from
 * secure storage, or generates and saves a new one while holding a semaphore. Keys are zero-padded
 * to 32 bytes before use. The ciphertext is one string: the Base64 IV followed by the Base64
 * encrypted bytes, which DecryptAsync splits again at a fixed length. A logon message drops cached
 * keys whose caching strategy asks for it.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.PlatformServices.Component.Interface.Cryptography;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Encryption service to encrypt and decrypt volatile data. See <see cref="IEncryptionService"/>.
    /// </summary>
    public sealed class EncryptionService : IEncryptionService
    {
        /// <summary>
        /// AES block size in bytes, used as the IV length. Its Base64 form is 24 characters,
        /// because 16 bytes round up to 6 three-byte groups of 4 characters each, padding included.
        /// </summary>
        private const int IVLength = 16;
        /// <summary>
        /// Multiplied by IVLength to find where the IV ends in a ciphertext string: 16 * 1.5 = 24
        /// characters. The ratio fits this IV length only, not Base64 in general.
        /// </summary>
        private const float Base64LengthFactor = 1.5f;
        /// <summary>
        /// Key length in bytes that AdjustKeySize pads keys to; 32 bytes is a 256-bit AES key.
        /// </summary>
        internal const int AesKeySize = 32;

        private ISecureStorageService SecureStorageService => ServiceLocator.Default.GetService<ISecureStorageService>();

        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        /// <summary>
        /// Keys already read or generated, stored per storage settings. Entries whose strategy is
        /// AlwaysRetrieveKeyFromSecureStorage are never added, and entries whose strategy is
        /// RemoveFromCacheOnLoggedIn are dropped on each logon.
        /// </summary>
        private readonly ConcurrentDictionary<EncryptionKeyStorageSettings, byte[]> _encryptionKeyCache = new ConcurrentDictionary<EncryptionKeyStorageSettings, byte[]>();

        /// <summary>
        /// Guards reading a key from secure storage and generating it when missing, so two first
        /// calls cannot each generate and save a key of their own.
        /// </summary>
        private readonly SemaphoreSlim _encryptionKeySemaphore = new SemaphoreSlim(1);

        /// <summary>
        /// Initializes a new instance of <see cref="EncryptionService"/>.
        /// </summary>
        public EncryptionService()
        {
            // If the locator yields no messaging service, no logon handler is subscribed and
            // cached keys are never dropped by strategy.
            MessagingService?.Subscribe<UserLoggedOnMessage>(this, msg => OnUserLoggedOnMessage());
        }

        private void OnUserLoggedOnMessage()
        {
            // Removing entries while enumerating is allowed on a ConcurrentDictionary. Keys with
            // other strategies stay cached, and the next use of a removed key reads it from secure
            // storage again.
            foreach (var keyValuePair in _encryptionKeyCache)
            {
                if (keyValuePair.Key.EncryptionKeyCachingStrategy == EncryptionKeyCachingStrategy.RemoveFromCacheOnLoggedIn)
                {
                    _encryptionKeyCache.TryRemove(keyValuePair.Key, out var value);
                }
            }
        }

        /// <inheritdoc />
        public byte[] HashString(string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            // Hashes the bytes from the GetBytes extension; the result is the 32-byte SHA-256
            // digest.
            return CryptoServiceProvider.Instance
                .OpenHashAlgorithm(HashAlgorithmNames.Sha256).HashData(input.GetBytes());
        }

        /// <inheritdoc />
        public string HashData<TData>(TData data)
        {
            // Hashes the JSON form, so two values with the same serialized form give the same
            // hash; the Base64 of the 32-byte digest is 44 characters.
            var serializedData = MobileJsonSerializer.Serialize(data);

            var hashedData = HashString(serializedData);

            return Convert.ToBase64String(hashedData, 0, hashedData.Length);
        }

        /// <inheritdoc />
        public Task<string> EncryptDataAsync<TData>(TData data, EncryptionKeyStorageSettings storageCredentials)
        {
            return EncryptDataAsync(typeof(TData), data, storageCredentials);
        }

        /// <inheritdoc />
        public async Task<string> EncryptDataAsync(Type dataType, object data, EncryptionKeyStorageSettings encryptionKeyStorageSettings)
        {
            // The key is fetched before any argument check, so this call may already generate and
            // save a key even when data is null. An empty key is rejected here, and a null key is
            // rejected later by AdjustKeySize.
            var key = await GetEncryptionKeyAsync(encryptionKeyStorageSettings).ConfigureAwait(false);
            if (key?.Length == 0)
            {
                throw new ArgumentNullException(nameof(key), "Please provide a key");
            }

            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // EncryptAsync fetches the key again, this time from the cache unless the strategy is
            // AlwaysRetrieveKeyFromSecureStorage.
            var serializedData = SerialisationTool.SerializeDataToString(data, dataType ?? throw new ArgumentNullException(nameof(dataType)));

            return await EncryptAsync(serializedData, encryptionKeyStorageSettings).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public Task<string> EncryptStringAsync(string data, EncryptionKeyStorageSettings storageCredentials)
        {
            return EncryptAsync(data, storageCredentials);
        }

        /// <inheritdoc />
        public Task<string> DecryptStringAsync(string data, EncryptionKeyStorageSettings storageCredentials)
        {
            return DecryptAsync(data, storageCredentials);
        }

        /// <inheritdoc />
        public async Task<TData> DecryptDataAsync<TData>(string encryptedData, EncryptionKeyStorageSettings storageCredentials)
        {
            // Unlike the overload below, this has no null or empty check; the decrypted string is
            // read as JSON into TData.
            return MobileJsonSerializer.Deserialize<TData>(await DecryptAsync(encryptedData, storageCredentials));
        }

        /// <inheritdoc />
        public async Task<object> DecryptDataAsync(Type dataType, string encryptedData, EncryptionKeyStorageSettings storageCredentials, bool allowNullData)
        {
            // With allowNullData, a null input gives null, but an empty string still throws below.
            if (allowNullData && encryptedData == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(encryptedData))
            {
                throw new ArgumentNullException(nameof(encryptedData), "please provide data to decrypt");
            }

            var decryptedString = await DecryptAsync(encryptedData, storageCredentials).ConfigureAwait(false);

            return SerialisationTool.DeserializeDataFromString(decryptedString, dataType);
        }

        private async Task<string> EncryptAsync(string data, EncryptionKeyStorageSettings storageCredentials)
        {
            var key = await GetEncryptionKeyAsync(storageCredentials).ConfigureAwait(false);

            // Short keys are zero-padded to 32 bytes; longer ones throw.
            AdjustKeySize(ref key);

            var aesCbcPkcs7 = CryptoServiceProvider.Instance.OpenSymmetricAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7);
            var symetricKey = aesCbcPkcs7.CreateSymmetricKey(key);
            // A fresh random 16-byte IV is made on each call, so encrypting the same text twice
            // gives different output.
            var iv = CryptoServiceProvider.Instance.CryptographicBuffer.GenerateRandom(IVLength);

            var encryptedData = CryptoServiceProvider.Instance.CryptographicEngine.Encrypt(symetricKey, data.GetBytes(), iv);

            var base64IV = Convert.ToBase64String(iv);
            var base64EncrypedData = Convert.ToBase64String(encryptedData);

            // There is no separator, because the IV always takes the first 24 characters. Example:
            // 5 bytes of text pad to one 16-byte block, giving 24 + 24 = 48 characters.
            return base64IV + base64EncrypedData;
        }

        private async Task<string> DecryptAsync(string data, EncryptionKeyStorageSettings storageCredentials)
        {
            var key = await GetEncryptionKeyAsync(storageCredentials).ConfigureAwait(false);

            AdjustKeySize(ref key);

            var aesCbcPkcs7 = CryptoServiceProvider.Instance.OpenSymmetricAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7);
            var symetricKey = aesCbcPkcs7.CreateSymmetricKey(key);

            try
            {
                // The first 24 characters are the IV and the rest is ciphertext; a string shorter
                // than 24 characters throws ArgumentOutOfRangeException here.
                var base64IV = data.Substring(0, (int)(IVLength * Base64LengthFactor));
                var encryptedData = Convert.FromBase64String(data.Substring(base64IV.Length));
                var iv = Convert.FromBase64String(base64IV);

                return CryptoServiceProvider.Instance.CryptographicEngine.Decrypt(symetricKey, encryptedData, iv).GetString();
            }
            catch (Exception exception)
            {
                // Bad Base64 or a string that is too short means the input has the wrong shape,
                // and it becomes an ArgumentException. Any other failure, such as one from the
                // decrypt call itself, becomes an EncryptionException.
                if (exception is FormatException || exception is ArgumentOutOfRangeException)
                {
                    throw new ArgumentException("Decrypt Failed: The provided data or key has the wrong format", exception);
                }

                throw new EncryptionException("Decrypt Failed: Can't decrypt data with the provided key", exception);
            }
        }

        /// <summary>
        /// Array.Resize allocates a new array and copies into it, so the padded key replaces only
        /// the caller's local reference and the cached array keeps its length. Example: a 16-byte
        /// key becomes 32 bytes with 16 trailing zeros.
        /// </summary>
        private void AdjustKeySize(ref byte[] key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            if (key.Length > AesKeySize)
            {
                throw new InvalidOperationException("Key too long");
            }

            if (key.Length < AesKeySize)
            {
                Array.Resize(ref key, AesKeySize);
            }
        }

        private async Task<byte[]> GenerateNewEncryptionKeyAsync(EncryptionKeyStorageSettings encryptionKeyStorageSettings)
        {
            // The new key is saved before it is cached or returned, so later reads from secure
            // storage find this same key.
            var encryptionKey = new EncryptionKey(KeyGeneratorFactory.Generate());
            await SecureStorageService.SaveItemAsync(encryptionKeyStorageSettings.Key, encryptionKey, encryptionKeyStorageSettings.StorageScope);

            if (encryptionKeyStorageSettings.EncryptionKeyCachingStrategy != EncryptionKeyCachingStrategy.AlwaysRetrieveKeyFromSecureStorage)
                _encryptionKeyCache[encryptionKeyStorageSettings] = encryptionKey.Value;

            ServiceLocator.Default.GetService<ILogService>().LogVerbose("EncryptionKey generated");

            return encryptionKey.Value;
        }

        private async Task<byte[]> GetEncryptionKeyAsync(EncryptionKeyStorageSettings encryptionKeyStorageSettings)
        {
            // Cache hits skip the semaphore; only misses wait on it.
            if (_encryptionKeyCache.ContainsKey(encryptionKeyStorageSettings))
            {
                return _encryptionKeyCache[encryptionKeyStorageSettings];
            }

            // A caller that waited here reads secure storage again and finds the key the first
            // caller saved, so only one key is generated.
            await _encryptionKeySemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                var key = (await SecureStorageService.GetItemAsync<EncryptionKey>(encryptionKeyStorageSettings.Key, encryptionKeyStorageSettings.StorageScope)
                    .ConfigureAwait(false))?.Value;
                if (key != null)
                {
                    if (encryptionKeyStorageSettings.EncryptionKeyCachingStrategy != EncryptionKeyCachingStrategy.AlwaysRetrieveKeyFromSecureStorage)
                        _encryptionKeyCache[encryptionKeyStorageSettings] = key;
                    return key;
                }

                // This cast needs the registered secure storage service to also implement
                // IInternalSecureStorageService.
                var internalSecureStorageService = (IInternalSecureStorageService)SecureStorageService;

                var entryExists = await internalSecureStorageService.SecureStorageIndexExistsAsync(encryptionKeyStorageSettings.Key, encryptionKeyStorageSettings.StorageScope)
                    .ConfigureAwait(false);
                // An index entry without a readable key means a key was registered but is now
                // gone. Generating a new one would replace it, and data encrypted with the old key
                // could no longer be decrypted, so this throws instead.
                if (entryExists)
                {
                    throw new EncryptionKeyNotFoundException("Previously registered encryption key not found in secure storage. Key: " + encryptionKeyStorageSettings.Key +
                                                              ", Scope: " + encryptionKeyStorageSettings.StorageScope.GetStoragePrefix());
                }

                return await GenerateNewEncryptionKeyAsync(encryptionKeyStorageSettings).ConfigureAwait(false);
            }
            finally
            {
                // The release sits in finally so that an exception above, including
                // EncryptionKeyNotFoundException, does not leave the semaphore held and block
                // every later cache miss.
                _encryptionKeySemaphore.Release();
            }
        }
    }
}
