/*
 * Checks SecureStorageEntrySet's uniqueness rule and its JSON round trip, then how the secure
 * storage service behaves when no index is stored. Entries are built by reflection on the core's
 * generic SecureStorageEntry type with string data. A set accepts a second entry only when its key
 * or scope differs, and serializing then deserializing keeps every entry's scope, key and data.
 * The last test empties the stored index, removes a scope's entries and puts the old index back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Tests.Core
{
    /// <summary>
    /// The secure storage index: a <see cref="SecureStorageEntrySet"/> of the core's secure storage entries, one per key and
    /// scope, kept itself in the secure store as JSON.
    /// </summary>
    [Collection(CoreApp.Collection)]
    public class SecureStorageEntrySetTests
    {
        /// <summary>
        /// Closes the internal generic type over string; the last two arguments are the same for
        /// every entry built here.
        /// </summary>
        private static ISecureStorageEntry Entry(string key, string data, StorageScope scope) =>
            (ISecureStorageEntry)Activator.CreateInstance(
                typeof(ServiceLocator).Assembly.GetType("ZenreNor.Mobile.Core.Services.Interface.SecureStorageEntry`1", true).MakeGenericType(typeof(string)),
                key, data, scope, 1, "PinCode");

        private static StorageScope User(string name) => new StorageScope("Ward", "env-1", name);

        [Fact]
        public void SetHoldsOneEntryPerKeyAndScope()
        {
            var set = new SecureStorageEntrySet();

            Assert.True(set.Value.Add(Entry("Pin", "1234", User("anna"))));
            // Same key and scope with different data: Add returns false, so data never makes an
            // entry distinct.
            Assert.False(set.Value.Add(Entry("Pin", "9876", User("anna"))));
            Assert.True(set.Value.Add(Entry("Pin", "1234", User("bert"))));
            // An environment scope without a user name is a different scope from the user scopes
            // that share its first two parts.
            Assert.True(set.Value.Add(Entry("Pin", "1234", new StorageScope("Ward", "env-1", null, StorageScopeType.Environment))));
            Assert.True(set.Value.Add(Entry("Token", "1234", User("anna"))));
            // Four of the five adds succeeded; the refused duplicate is not counted.
            Assert.Equal(4, set.Value.Count);
        }

        [Fact]
        public void SetReadsBackFromItsStoredForm()
        {
            var set = new SecureStorageEntrySet();
            set.Value.Add(Entry("Pin", "1234", User("anna")));
            set.Value.Add(Entry("Pin", "5678", User("bert")));

            var back = set.Serialize().Deserialize<SecureStorageEntrySet>();

            // Sorted before comparing, so the set's order after reading back does not matter; each
            // string joins scope prefix, key and data, e.g. "Ward_env-1_" plus the user name, then
            // "/Pin/1234".
            Assert.Equal(new[] { "Ward_env-1_anna/Pin/1234", "Ward_env-1_bert/Pin/5678" },
                back.Value.Select(e => e.StorageScope.GetStoragePrefix() + "/" + e.SecureStorageKey + "/" + e.SerializedData).OrderBy(s => s));
        }

        [Fact]
        public async Task RemovingAScopesEntriesBeforeAnIndexIsSavedRemovesNothing()
        {
            CoreApp.EnsureStarted();
            const string indexKey = "zenrenorsecurestorageindexstoragekey";
            var index = await SecureStorage.GetAsync(indexKey);
            // The old value is kept in index first, so it can be restored after the service sees
            // no index.
            SecureStorage.Remove(indexKey);
            try
            {
                await ServiceLocator.Default.GetService<ISecureStorageService>().RemoveEntriesForStorageScopeAsync(new StorageScope("Ward", "env-1", "anna", StorageScopeType.HiX));
                // Removing a scope's entries with no saved index does not write a new one.
                Assert.Null(await SecureStorage.GetAsync(indexKey));
            }
            finally
            {
                // Restored only if one existed; a null read means the store held no index before
                // the test.
                if (index != null) await SecureStorage.SetAsync(indexKey, index);
            }
        }
    }
}
