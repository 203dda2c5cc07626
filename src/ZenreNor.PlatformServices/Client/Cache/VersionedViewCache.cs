/*
 * Caches resolved view items by file type, then version key, then view key, filling misses through
 * a versioned resolver and serving hits without taking a lock. Readers walk the nested
 * dictionaries directly. Every writer holds _syncRoot, builds a new dictionary from the current
 * one, issues a memory barrier and then swaps the reference, so a reader sees either the old or
 * the new complete dictionary. A second map records, per file type and cache identity, the version
 * key for a view key, which lets GetItem and GetItemAsync skip creating an item resolver.
 * InvalidateItem prunes both maps and then calls InvalidateItemDependencies.
 */
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
	/// <summary>
	/// Represents a cache for views.
	/// </summary>
	public sealed class VersionedViewCache : ViewCacheBase
	{
		/// <summary>
		/// Serialises all writers across both maps. Readers never take it, so its job is to stop
		/// two writers from copying the same snapshot and losing one of the inserts.
		/// </summary>
		private readonly AsyncLock _syncRoot = new AsyncLock();
		/// <summary>
		/// Maps file type to version key to view key to item. The outer reference is replaced, not
		/// mutated, when a file type is first seen.
		/// </summary>
		private Dictionary<string, StringDictionaryWrapper<DictionaryWrapper<IViewCacheKey, IViewCacheItem>>> _cache =
			new Dictionary<string, StringDictionaryWrapper<DictionaryWrapper<IViewCacheKey, IViewCacheItem>>>(StringComparer.Ordinal);
		/// <summary>
		/// Maps file type to cache identity to view key to version key string. It is read only when
		/// the resolver's CacheIdentityVersionKeysForCacheType returns true.
		/// </summary>
		private Dictionary<string, StringDictionaryWrapper<DictionaryWrapper<IViewCacheKey, string>>> _userVersionCache =
			new Dictionary<string, StringDictionaryWrapper<DictionaryWrapper<IViewCacheKey, string>>>(StringComparer.Ordinal);

		/// <summary>
		/// Holders whose volatile _items reference writers swap whole rather than mutate, so
		/// lock-free lookups run against a stable snapshot. This holder is keyed by ordinal string;
		/// DictionaryWrapper uses the key type's default comparer.
		/// </summary>
		private sealed class StringDictionaryWrapper<TValue>
		{
			internal volatile Dictionary<string, TValue> _items = new Dictionary<string, TValue>(StringComparer.Ordinal);
		}

		private sealed class DictionaryWrapper<TKey, TValue>
		{
			internal volatile Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();
		}

		/// <summary>
		/// Fetches an item by key.
		/// </summary>
		/// <param name="key">The cache key.</param>
		/// <param name="resolver">The resolver.</param>
		/// <returns>The cached item.</returns>
		public override T GetItem<T>(IViewCacheKey key, IViewCacheResolver resolver)
		{
			// Checked before the cast below. A resolver that is not an IVersionedViewCacheResolver
			// fails that cast with InvalidCastException.
			if (!resolver.AllowSynchronousAccess)
			{
				throw new InvalidOperationException("This view cache resolver does not allow synchronous access.");
			}

			var versionedResolver = (IVersionedViewCacheResolver)resolver;
			var cacheIdentity = versionedResolver.GetCacheIdentity();
			var cacheIdentityVersionKeysForCacheType = versionedResolver.CacheIdentityVersionKeysForCacheType();

			string versionKey = null;
			// Fast path: when the identity map already holds the version key for this view key, a
			// full hit returns without creating an item resolver. Any miss falls through to the
			// resolver, which supplies the version key used from then on.
			if (cacheIdentityVersionKeysForCacheType && _userVersionCache.TryGetValue(resolver.FileType, out var identityVersions))
            {
				if (identityVersions._items.TryGetValue(cacheIdentity, out var versionItems))
				{
					if (versionItems._items.TryGetValue(key, out versionKey))
					{
						if (_cache.TryGetValue(resolver.FileType, out var cacheVersionItems))
						{
							if (cacheVersionItems._items.TryGetValue(versionKey, out var cacheItems))
							{
								if (cacheItems._items.TryGetValue(key, out var cacheItem))
								{
									return cacheItem.GetValue<T>();
								}
							}
						}
					}
				}
			}

			// The item resolver is disposed when this block ends, whether it returns or resolving
			// throws.
			using (var itemResolver = versionedResolver.GetItemResolver(cacheIdentity, key))
			{
				versionKey = itemResolver.VersionKey;

				// Lock-free lookup using the version key the resolver reports. Other writers may
				// publish between this check and the lock below.
				if (_cache.TryGetValue(resolver.FileType, out var cacheVersionItems))
				{
					if (cacheVersionItems._items.TryGetValue(versionKey, out var cacheItems))
					{
						if (cacheItems._items.TryGetValue(key, out var cacheItem))
						{
							return cacheItem.GetValue<T>();
						}
					}
				}

				// Double-checked under the lock because another caller may have inserted the item
				// since the lock-free miss. Re-checking here keeps newItems.Add below from
				// throwing on a duplicate key.
				using (_syncRoot.LockSync())
				{
					var hasFileType = _cache.TryGetValue(resolver.FileType, out cacheVersionItems);

					var hasVersion = false;
					DictionaryWrapper<IViewCacheKey, IViewCacheItem> cacheItems = null;
					if (hasFileType)
					{
						hasVersion = cacheVersionItems._items.TryGetValue(versionKey, out cacheItems);
						if (hasVersion)
						{
							if (cacheItems._items.TryGetValue(key, out var cacheItem))
							{
								return cacheItem.GetValue<T>();
							}
						}
					}

					// The resolver runs while the lock is held, so concurrent misses for any key
					// wait instead of resolving in parallel.
					var item = itemResolver.GetItem();
					if (item == null)
					{
						throw new Exception("resolver returned null");
					}

					// When the file type is missing, hasVersion stays false, so both branches run
					// and cacheItems is always assigned before it is copied below.
					if (!hasFileType)
					{
						var newCacheVersionItems = new Dictionary<string, StringDictionaryWrapper<DictionaryWrapper<IViewCacheKey, IViewCacheItem>>>(_cache, StringComparer.Ordinal);
						cacheVersionItems = new StringDictionaryWrapper<DictionaryWrapper<IViewCacheKey, IViewCacheItem>>();
						newCacheVersionItems.Add(resolver.FileType, cacheVersionItems);
						// The barrier makes the new dictionary's contents visible to other threads
						// before the reference swap publishes it.
						CommonUtility.MemoryBarrier();
						_cache = newCacheVersionItems;
					}

					if (!hasVersion)
					{
						var newCacheItems = new Dictionary<string, DictionaryWrapper<IViewCacheKey, IViewCacheItem>>(cacheVersionItems._items, StringComparer.Ordinal);
						cacheItems = new DictionaryWrapper<IViewCacheKey, IViewCacheItem>();
						newCacheItems.Add(versionKey, cacheItems);
						CommonUtility.MemoryBarrier();
						cacheVersionItems._items = newCacheItems;
					}

					// Example: the first request for view key K at version v1 of file type F
					// copies _cache and adds F, copies F's empty version map and adds v1, then
					// copies v1's empty item map and adds K. That publishes three new
					// dictionaries.
					var newItems = new Dictionary<IViewCacheKey, IViewCacheItem>(cacheItems._items);
					newItems.Add(key, item);
					CommonUtility.MemoryBarrier();
					cacheItems._items = newItems;

					return item.GetValue<T>();
				}
			}
		}

		/// <summary>
		/// Asynchronously fetches an item by key.
		/// </summary>
		/// <param name="key">The cache key.</param>
		/// <param name="resolver">The resolver.</param>
		/// <returns>The cached item.</returns>
		public override async ValueTask<T> GetItemAsync<T>(IViewCacheKey key, IViewCacheResolver resolver)
		{
			// Mirrors GetItem step for step, using the async item resolver and the async value
			// accessors.
			if (!resolver.AllowAsynchronousAccess)
			{
				throw new InvalidOperationException("This view cache resolver does not allow asynchronous access.");
			}

			var versionedResolver = (IVersionedViewCacheResolver)resolver;
			var cacheIdentity = versionedResolver.GetCacheIdentity();
			var cacheIdentityVersionKeysForCacheType = versionedResolver.CacheIdentityVersionKeysForCacheType();

			string versionKey = null;
			if (cacheIdentityVersionKeysForCacheType && _userVersionCache.TryGetValue(resolver.FileType, out var identityVersions))
			{
				if (identityVersions._items.TryGetValue(cacheIdentity, out var versionItems))
				{
					if (versionItems._items.TryGetValue(key, out versionKey))
					{
						if (_cache.TryGetValue(resolver.FileType, out var cacheVersionItems))
						{
							if (cacheVersionItems._items.TryGetValue(versionKey, out var cacheItems))
							{
								if (cacheItems._items.TryGetValue(key, out var cacheItem))
								{
									return await cacheItem.GetValueAsync<T>().ConfigureAwait(false);
								}
							}
						}
					}
				}
			}

			using (var itemResolver = versionedResolver.GetItemResolverAsync(cacheIdentity, key))
			{
				versionKey = itemResolver.VersionKey;

				if (_cache.TryGetValue(resolver.FileType, out var cacheVersionItems))
				{
					if (cacheVersionItems._items.TryGetValue(versionKey, out var cacheItems))
					{
						if (cacheItems._items.TryGetValue(key, out var cacheItem))
						{
							return await cacheItem.GetValueAsync<T>().ConfigureAwait(false);
						}
					}
				}

				// The async lock stays held across the awaited resolve below, so the double-check
				// and the insert remain atomic with respect to other writers.
				using (await _syncRoot.LockAsync().ConfigureAwait(false))
				{
					var hasFileType = _cache.TryGetValue(resolver.FileType, out cacheVersionItems);

					var hasVersion = false;
					DictionaryWrapper<IViewCacheKey, IViewCacheItem> cacheItems = null;
					if (hasFileType)
					{
						hasVersion = cacheVersionItems._items.TryGetValue(versionKey, out cacheItems);
						if (hasVersion)
						{
							if (cacheItems._items.TryGetValue(key, out var cacheItem))
							{
								return await cacheItem.GetValueAsync<T>().ConfigureAwait(false);
							}
						}
					}

					var item = await itemResolver.GetItemAsync().ConfigureAwait(false);
					if (item == null)
					{
						throw new Exception("resolver returned null");
					}

					if (!hasFileType)
					{
						var newCacheVersionItems = new Dictionary<string, StringDictionaryWrapper<DictionaryWrapper<IViewCacheKey, IViewCacheItem>>>(_cache, StringComparer.Ordinal);
						cacheVersionItems = new StringDictionaryWrapper<DictionaryWrapper<IViewCacheKey, IViewCacheItem>>();
						newCacheVersionItems.Add(resolver.FileType, cacheVersionItems);
						CommonUtility.MemoryBarrier();
						_cache = newCacheVersionItems;
					}

					if (!hasVersion)
					{
						var newCacheItems = new Dictionary<string, DictionaryWrapper<IViewCacheKey, IViewCacheItem>>(cacheVersionItems._items, StringComparer.Ordinal);
						cacheItems = new DictionaryWrapper<IViewCacheKey, IViewCacheItem>();
						newCacheItems.Add(versionKey, cacheItems);
						CommonUtility.MemoryBarrier();
						cacheVersionItems._items = newCacheItems;
					}

					var newItems = new Dictionary<IViewCacheKey, IViewCacheItem>(cacheItems._items);
					newItems.Add(key, item);
					CommonUtility.MemoryBarrier();
					cacheItems._items = newItems;

					return await item.GetValueAsync<T>().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Invalidates a single cache item.
		/// </summary>
		/// <param name="fileType">The file type of the cache item.</param>
		/// <param name="key">The cache key.</param>
		/// <returns><c>True</c> if the item was cached; otherwise, <c>false</c>.</returns>
		public override bool InvalidateItem(string fileType, IViewCacheKey key)
		{
			var invalidated = false;

			using (_syncRoot.LockSync())
			{
#pragma warning disable CA1806 // Do not ignore method results
				// Removes the key from every identity's version map in every file type, not only
				// fileType, so a later fast-path lookup cannot find a stale version key.
				foreach (var idVersionItems in _userVersionCache)
				{
					foreach (var versionItems in idVersionItems.Value._items)
					{
						if (versionItems.Value._items.ContainsKey(key))
						{
							// Rebuilt without the key instead of calling Remove, so lock-free
							// readers holding the old dictionary see it unchanged. Equals on the
							// key decides which entry is dropped.
							var newItems = new Dictionary<IViewCacheKey, string>();
							foreach (var versionItem in versionItems.Value._items)
							{
								if (!versionItem.Key.Equals(key))
								{
									newItems.Add(versionItem.Key, versionItem.Value);
								}
							}
							CommonUtility.MemoryBarrier();
							versionItems.Value._items = newItems;
						}
					}
				}

				// Only buckets of the given file type are pruned, across all of their version
				// keys. invalidated reflects hits here only, not removals from the version map.
				if (_cache.TryGetValue(fileType, out var cacheVersionItems))
                {
					foreach (var cacheItems in cacheVersionItems._items)
					{
						if (cacheItems.Value._items.ContainsKey(key))
						{
							var newItems = new Dictionary<IViewCacheKey, IViewCacheItem>();
							foreach (var item in cacheItems.Value._items)
							{
								if (!item.Key.Equals(key))
								{
									newItems.Add(item.Key, item.Value);
								}
							}
							CommonUtility.MemoryBarrier();
							cacheItems.Value._items = newItems;
							invalidated = true;
						}
					}
				}
#pragma warning restore CA1806 // Do not ignore method results
			}

			// Dependencies are invalidated after the lock is released, and only when a cached item
			// was actually removed.
			if (invalidated)
			{
				InvalidateItemDependencies(fileType, key);
			}

			return invalidated;
		}

		/// <summary>
		/// Invalidates all cache items of a specific file type.
		/// </summary>
		/// <param name="fileType">The file type of the cache item.</param>
		public override void InvalidateAllItems(string fileType)
		{
			// Runs without the lock over snapshots. InvalidateItem replaces each _items dictionary
			// rather than changing it, so removing items does not disturb these loops. Each key
			// takes the lock separately and triggers its own dependency invalidation.
			if (_cache.TryGetValue(fileType, out var cacheVersionItems))
			{
				foreach (var cacheVersionItem in cacheVersionItems._items)
				{
					foreach (var cacheItem in cacheVersionItem.Value._items)
					{
						InvalidateItem(fileType, cacheItem.Key);
					}
				}
			}
		}
	}
}
