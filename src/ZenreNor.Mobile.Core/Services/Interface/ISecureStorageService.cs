using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Services.Interface
{
	public interface ISecureStorageService
	{
		/// <summary>
		/// The identifier optionally ties the entry to more than the key and the scope.
		/// </summary>
		Task SaveItemAsync<T>(string key, T value, StorageScope storageScope, string identifier = null);
		Task<T> GetItemAsync<T>(string key, StorageScope storageScope);
		Task DeleteItemAsync(string key, StorageScope storageScope);

		/// <summary>
		/// Used for migrating non-versioned data.
		/// Code added in 3.6
		/// Can be removed in version 3.8
		/// </summary>
		[System.Obsolete("Used for migrating non-versioned data. Code added in 3.6 Can be removed in version 3.8")]
		Task<T> GetNonVersionedItemAsync<T>(string key, StorageScope storageScope);

		/// <summary>
		/// With ignoreUser true, entries of the scope are removed for every user instead of only
		/// the current one.
		/// </summary>
		Task RemoveEntriesForStorageScopeAsync(StorageScope storageScope, bool ignoreUser = false);
    }
}
