/*
 * Declares encrypting a typed value to a string and decrypting a string back into a typed value.
 */
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Encryption {
    internal interface ISupportsEncryption {
        Task<TData> DecryptDataAsync<TData>(string stream);

        Task<string> EncryptDataAsync<TData>(TData data, bool useLegacy = false);
    }
}
