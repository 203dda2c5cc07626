using ZenreNor.Mobile.Core.Encryption;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Hashing is synchronous and takes no key settings, and HashData gives identical output for
    /// identical data, so it can be used for comparison. Encryption and decryption are asynchronous
    /// and take storage settings used to fetch or generate the key. Data must be decrypted with
    /// settings that resolve to the same key it was encrypted with. When allowNullData is false,
    /// the default, empty data causes an error.
    /// </summary>
    public interface IEncryptionService
    {
        /// <summary>
        /// Hashes the given string-ish data.
        /// </summary>
        /// <param name="input">Input data to hash.</param>
        /// <returns>A hashed byte array.</returns>
        byte[] HashString(string input);
        /// <summary>
        /// Hashes the provided data into a base64 string.
        /// </summary>
        /// <typeparam name="TData">Type of the data.</typeparam>
        /// <param name="data">Data to hash.</param>
        /// <returns>The hashed data (identical data will result in an identical hash, different data in different hashes)</returns>
        string HashData<TData>(TData data);
        /// <summary>
        /// Encrypts the provided data into a base64 string.
        /// </summary>
        /// <typeparam name="TData">Type of the data</typeparam>
        /// <param name="data">The data to encrypt.</param>
        /// <param name="encryptionKeyStorageSettings">Settings used to fetch/generate a key.</param>
        /// <returns>The encrypted string</returns>
        Task<string> EncryptDataAsync<TData>(TData data, EncryptionKeyStorageSettings encryptionKeyStorageSettings);
        /// <summary>
        /// Encrypts the provided data into a base64 string.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="data">The data to encrypt.</param>
        /// <param name="encryptionKeyStorageSettings">Settings used to fetch/generate a key.</param>
        /// <returns>The encrypted string</returns>
        Task<string> EncryptDataAsync(Type dataType, object data, EncryptionKeyStorageSettings encryptionKeyStorageSettings);
        /// <summary>
        /// String overload; reverse it with DecryptStringAsync using the same key storage settings.
        /// </summary>
        Task<string> EncryptStringAsync(string data, EncryptionKeyStorageSettings encryptionKeyStorageSettings);
        /// <summary>
        /// Decrypts the provided base64 string into an object of type TData if possible.
        /// </summary>
        /// <typeparam name="TData">Type of the decrypted data.</typeparam>
        /// <param name="encryptedData">Encrypted data string.</param>
        /// <param name="encryptionKeyStorageSettings">Settings used to fetch the encryption key.</param>
        /// <returns>The decrypted data.</returns>
        Task<TData> DecryptDataAsync<TData>(string encryptedData, EncryptionKeyStorageSettings encryptionKeyStorageSettings);
        /// <summary>
        /// Decrypts the provided base64 string into an object of type TData if possible.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="encryptedData">Encrypted data string.</param>
        /// <param name="encryptionKeyStorageSettings">Settings used to fetch the encryption key.</param>
        /// <param name="allowNullData">Whether empty data must throw an error.</param>
        /// <returns>The decrypted object.</returns>
        Task<object> DecryptDataAsync(Type dataType, string encryptedData, EncryptionKeyStorageSettings encryptionKeyStorageSettings, bool allowNullData = false);
        /// <summary>
        /// Counterpart of EncryptStringAsync; it needs the same key storage settings that were used
        /// to encrypt.
        /// </summary>
        Task<string> DecryptStringAsync(string data, EncryptionKeyStorageSettings encryptionKeyStorageSettings);
    }
}
