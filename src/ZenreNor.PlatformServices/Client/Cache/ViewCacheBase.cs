namespace ZenreNor.PlatformServices.Client.Cache
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using ZenreNor.PlatformServices.Shared.Utilities;

	/// <summary>
	/// Base class for all caches.
	/// </summary>
	public abstract class ViewCacheBase
	{
		/// <summary>
		/// Register a cache item dependency in the cache (or invalidate it when it is present in the cache...)
		/// </summary>
		/// <param name="fromFileType">File type of the item taking the dependency</param>
		/// <param name="fromKey">Key of the file taking the dependency</param>
		/// <param name="toFileType">File type of the item that was taken as a dependency</param>
		/// <param name="toKey">Key of the file that was taken as a dependency</param>
		public void RegisterDependency(string fromFileType, IViewCacheKey fromKey, string toFileType, IViewCacheKey toKey)
		{
			// Writers are serialised here. Readers do not take the lock; they rely on every level
			// being replaced with a new copy and never changed in place.
			lock (_syncRoot)
			{
				DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>> keyDict;
				if (_fromDependencies.TryGetValue(fromFileType, out keyDict) == false)
				{
					// Type not found, add it.
					keyDict = new DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>();

					// The outer map is copied, extended, and then published by swapping the
					// reference, so a reader sees either the old map or the new one and never a
					// half-updated one.
					var copyOfDependency = new Dictionary<string, DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>>(StringComparer.Ordinal);
					foreach (var item in _fromDependencies)
					{
						copyOfDependency.Add(item.Key, item.Value);
					}
					copyOfDependency.Add(fromFileType, keyDict);

					// make sure that the whole object graph is visible in every thread before we change the reference in the singleton
					CommonUtility.MemoryBarrier();

					_fromDependencies = copyOfDependency;
				}

				// check if we find the key
				StringDictionaryWrapper<HashSet<IViewCacheKey>> typeDict;
				// The per-key level uses the same copy-on-write scheme and depends on
				// IViewCacheKey equality and hashing.
				if (keyDict._items.TryGetValue(fromKey, out typeDict) == false)
				{
					typeDict = new StringDictionaryWrapper<HashSet<IViewCacheKey>>();

					var copyOfDependency = new Dictionary<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>();
					foreach (var item in keyDict._items)
					{
						copyOfDependency.Add(item.Key, item.Value);
					}
					copyOfDependency.Add(fromKey, typeDict);

					// make sure that the whole object graph is visible in every thread before we change the reference in the singleton
					CommonUtility.MemoryBarrier();

					keyDict._items = copyOfDependency;
				}
				HashSet<IViewCacheKey> fileKeys;
				var fileKeyMatches = typeDict._items.TryGetValue(toFileType, out fileKeys);
				// When toKey is already recorded, nothing is copied, so registering the same
				// dependency twice costs no allocation.
				if (fileKeyMatches == false || fileKeys.Contains(toKey) == false)
				{
					var copyOfInner = new HashSet<IViewCacheKey>();
					if (fileKeys != null)
					{
						foreach (var item in fileKeys)
						{
							copyOfInner.Add(item);
						}
					}
					copyOfInner.Add(toKey);

					// The bucket map is rebuilt with the new set in place of the old one. If the
					// file type was missing, it is appended below, so every other entry is kept.
					var copyOfBucket = new Dictionary<string, HashSet<IViewCacheKey>>(StringComparer.Ordinal);
					foreach (var item in typeDict._items)
					{
						if (string.Equals(item.Key, toFileType, StringComparison.Ordinal))
							copyOfBucket.Add(toFileType, copyOfInner);
						else
							copyOfBucket.Add(item.Key, item.Value);
					}
					if (fileKeyMatches == false)
						copyOfBucket.Add(toFileType, copyOfInner);

					// make sure that the whole object graph is visible in every thread before we change the reference in the singleton
					CommonUtility.MemoryBarrier();

					typeDict._items = copyOfBucket;
				}

				// The reverse index (to -> from) is kept in step with the forward one;
				// invalidation walks this index to find the items that depend on a given item.
				DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>> keyDict2;
				if (_toDependencies.TryGetValue(toFileType, out keyDict2) == false)
				{
					// Type not found, add it.
					keyDict2 = new DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>();

					var copyOfDependency = new Dictionary<string, DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>>(StringComparer.Ordinal);
					foreach (var item in _toDependencies)
					{
						copyOfDependency.Add(item.Key, item.Value);
					}
					copyOfDependency.Add(toFileType, keyDict2);

					// make sure that the whole object graph is visible in every thread before we change the reference in the singleton
					CommonUtility.MemoryBarrier();

					_toDependencies = copyOfDependency;
				}
				StringDictionaryWrapper<HashSet<IViewCacheKey>> typeDict2;
				if (keyDict2._items.TryGetValue(toKey, out typeDict2) == false)
				{
					typeDict2 = new StringDictionaryWrapper<HashSet<IViewCacheKey>>();

					var copyOfDependency = new Dictionary<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>();
					foreach (var item in keyDict2._items)
					{
						copyOfDependency.Add(item.Key, item.Value);
					}
					copyOfDependency.Add(toKey, typeDict2);

					// make sure that the whole object graph is visible in every thread before we change the reference in the singleton
					CommonUtility.MemoryBarrier();

					keyDict2._items = copyOfDependency;
				}
				HashSet<IViewCacheKey> fileKeys2;
				var fileKey2Matches = typeDict2._items.TryGetValue(fromFileType, out fileKeys2);
				if (fileKey2Matches == false || fileKeys2.Contains(fromKey) == false)
				{
					var copyOfInner = new HashSet<IViewCacheKey>();
					if (fileKeys2 != null)
					{
						foreach (var item in fileKeys2)
						{
							copyOfInner.Add(item);
						}
					}
					copyOfInner.Add(fromKey);

					var copyOfBucket = new Dictionary<string, HashSet<IViewCacheKey>>(StringComparer.Ordinal);
					foreach (var item in typeDict2._items)
					{
						// This comparison uses the default ordinal string equality, which matches
						// the explicit ordinal comparison used in the forward index.
						if (string.Equals(item.Key, fromFileType))
							copyOfBucket.Add(fromFileType, copyOfInner);
						else
							copyOfBucket.Add(item.Key, item.Value);
					}
					if (fileKey2Matches == false)
						copyOfBucket.Add(fromFileType, copyOfInner);

					// make sure that the whole object graph is visible in every thread before we change the reference in the singleton
					CommonUtility.MemoryBarrier();

					typeDict2._items = copyOfBucket;
				}
			}
		}

		/// <summary>
		/// Invalidates the item dependencies.
		/// </summary>
		/// <param name="fileType">File type.</param>
		/// <param name="key">Key.</param>
		protected void InvalidateItemDependencies(string fileType, IViewCacheKey key)
		{
			// lookup all things that are using it
			DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>> keyDict;
			// The forward index is read without the lock. This works because published maps are
			// never changed in place.
			if (_fromDependencies.TryGetValue(fileType, out keyDict))
			{
				StringDictionaryWrapper<HashSet<IViewCacheKey>> typeDict;
				if (keyDict._items.TryGetValue(key, out typeDict))
				{
					// ok, found something to remove, so let's clean up...
					// for each entry, remove us from the 'usedby' dict
					lock (_syncRoot)
					{
						// Each item this key depended on has this key removed from its "used by"
						// set. The forward entry for key itself is not removed.
						foreach (var typeSet in typeDict._items)
						{
							DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>> usedByKeysDict;
							if (_toDependencies.TryGetValue(typeSet.Key, out usedByKeysDict))
							{
								foreach (var itemKey in typeSet.Value)
								{
									StringDictionaryWrapper<HashSet<IViewCacheKey>> usedByTypeDict;
									if (usedByKeysDict._items.TryGetValue(itemKey, out usedByTypeDict))
									{
										// for each of those types, remove the entry
										HashSet<IViewCacheKey> usedByKeySet;
										if (usedByTypeDict._items.TryGetValue(fileType, out usedByKeySet))
										{
											if (usedByKeySet.Contains(key))
											{
												// copy and remove
												var copyOfInner = new HashSet<IViewCacheKey>();
												foreach (var item in usedByKeySet)
												{
													if (item.Equals(key) == false)
														copyOfInner.Add(item);
												}

												var copyOfBucket = new Dictionary<string, HashSet<IViewCacheKey>>(StringComparer.Ordinal);
												foreach (var item in usedByTypeDict._items)
												{
													if (string.Equals(fileType, item.Key, StringComparison.Ordinal))
														copyOfBucket.Add(item.Key, copyOfInner);
													else
														copyOfBucket.Add(item.Key, item.Value);
												}

												// make sure that the whole object graph is visible in every thread before we change the reference in the singleton
												CommonUtility.MemoryBarrier();

												usedByTypeDict._items = copyOfBucket;
											}
										}
									}
								}
							}
						}
					}
				}
			}


			StringDictionaryWrapper<HashSet<IViewCacheKey>> typeDict2;

			// Every item that depends on this one is invalidated. If InvalidateItem calls back
			// into this method, the invalidation cascades through chains of dependencies.
			if (_toDependencies.TryGetValue(fileType, out keyDict) && keyDict._items.TryGetValue(key, out typeDict2))
			{
				foreach (var typeSet in typeDict2._items)
				{
					foreach (var itemKey in typeSet.Value)
					{
						// remove from cache
						InvalidateItem(typeSet.Key, itemKey);
					}
				}
			}
		}

		Dictionary<string, DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>> _fromDependencies = new Dictionary<string, DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>>(StringComparer.Ordinal);
		Dictionary<string, DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>> _toDependencies = new Dictionary<string, DictionaryWrapper<IViewCacheKey, StringDictionaryWrapper<HashSet<IViewCacheKey>>>>(StringComparer.Ordinal);
		readonly object _syncRoot = new object();

		#region abstract/virtual members

		/// <summary>
		/// Get cache item
		/// </summary>
		/// <returns>cache item.</returns>
		/// <param name="key">The key.</param>
		/// <param name="resolver">The resolver.</param>
		public abstract T GetItem<T>(IViewCacheKey key, IViewCacheResolver resolver);

		/// <summary>
		/// Get cache item async
		/// </summary>
		/// <returns>cache item.</returns>
		/// <param name="key">The key.</param>
		/// <param name="resolver">The resolver.</param>
		public abstract ValueTask<T> GetItemAsync<T>(IViewCacheKey key, IViewCacheResolver resolver);


		/// <summary>
		/// Invalidate a specific cache item
		/// </summary>
		/// <param name="fileType">File type.</param>
		/// <param name="key">The key.</param>
		public abstract bool InvalidateItem(string fileType, IViewCacheKey key);

		/// <summary>
		/// Invalidates all items.
		/// </summary>
		public abstract void InvalidateAllItems(string fileType);
		#endregion


		/// <summary>
		/// Holder whose _items reference is replaced as a whole. Readers keep the wrapper and
		/// always pick up the current snapshot.
		/// </summary>
		private sealed class DictionaryWrapper<TKey, TValue>
		{
			public DictionaryWrapper()
			{
				_items = new Dictionary<TKey, TValue>();
			}

			/// <summary>
			/// volatile, so that readers without the lock see the newest published dictionary after
			/// a swap.
			/// </summary>
			internal volatile Dictionary<TKey, TValue> _items;
		}

		private sealed class StringDictionaryWrapper<TValue>
		{
			public StringDictionaryWrapper()
			{
				_items = new Dictionary<string, TValue>(StringComparer.Ordinal);
			}

			internal volatile Dictionary<string, TValue> _items;
		}
	}
}
