/*
 * Extends secure storage with an existence check for a key within a storage scope, access to the
 * whole entry set, and a synchronous clear.
 */
using ZenreNor.Mobile.Core.Data;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    internal interface IInternalSecureStorageService : ISecureStorageService
    {
        Task<bool> SecureStorageIndexExistsAsync(string key, StorageScope storageScope);

        Task<SecureStorageEntrySet> GetSecureStorageEntrySetAsync();
        
        void ClearSecureStorage();
    }
}
