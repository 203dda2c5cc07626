using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
	/// <summary>
	/// Copy-on-write cache: readers never lock. Writers hold _syncRoot, build new dictionaries and
	/// then publish them by swapping one reference.
	/// </summary>
	public sealed class SimpleViewCache : ViewCacheBase
	{
		/// <summary>
		/// Never mutated after publication. Every change replaces this reference with a fresh copy.
		/// </summary>
		private Dictionary<string, DictionaryWrapper<IViewCacheKey, IViewCacheItem>> _cache = new Dictionary<string, DictionaryWrapper<IViewCacheKey, IViewCacheItem>>(StringComparer.Ordinal);
		private readonly ZenreNor.PlatformServices.Shared.Common.AsyncLock _syncRoot = new AsyncLock();

		/// <inheritdoc cref="ViewCacheBase.GetItem{T}" />
		public override T GetItem<T>(IViewCacheKey key, IViewCacheResolver resolver)
		{
			if (!resolver.AllowSynchronousAccess)
			{
				throw new InvalidOperationException("This view cache resolver does not allow synchronous access.");
			}

			// this call doesn't need any locking as we keep the cache immutable. Every change of any level results in a new copy
			if ( _cache.TryGetValue( resolver.FileType, out var fileTypeDictionary ) && fileTypeDictionary._items.TryGetValue( key, out var cachedItem ) )
			{
				// Reached without the lock, so the value is read from a snapshot that may already
				// be outdated but is never half-written.
				return cachedItem.GetValue<T>();
			}

			// we need to get the lock here before the slow resolver is called, otherwise we risk running the resolver multiple times at once which would be harmfull
			using ( _syncRoot.LockSync () )
			{
				// in the case some other thread was faster and has updated the cache while we were trying to grab the lock, use this new version.
				// note this can already be complete new equal objects to key if a complete copy was made
				if ( _cache.TryGetValue( resolver.FileType, out fileTypeDictionary ) && fileTypeDictionary._items.TryGetValue( key, out cachedItem ) )
				{
					return cachedItem.GetValue<T>();
				}

				// Only non-versioned resolvers are supported here. Any other resolver throws
				// InvalidCastException on a cache miss.
				INonVersionedViewCacheResolver nonVersionedResolver = (INonVersionedViewCacheResolver)resolver;

				IViewCacheItem item = nonVersionedResolver.GetItem(key);
				if ( item == null )
				{
					// Rejected so that null never enters the cache, where later readers would fail
					// on it.
					throw new Exception("resolver returned null");
				}

				//when checking if the cache contains the file type just like above it doesn't need any locking for the same reason. We have the lock already anyway.
				if ( !_cache.TryGetValue( resolver.FileType, out fileTypeDictionary ) )
				{
					// we need to create or copy the main cache dictionary
					Dictionary<string, DictionaryWrapper<IViewCacheKey, IViewCacheItem>> newCache = new Dictionary<string, DictionaryWrapper<IViewCacheKey, IViewCacheItem>>(StringComparer.Ordinal);
					// An empty bucket is added by copying, so readers holding the old dictionary
					// never see it change.
					foreach ( var kv in _cache )
					{
						newCache.Add(kv.Key, kv.Value);
					}

					// we need to create the sub dictionary instance here since one does not exist yet
					fileTypeDictionary = new DictionaryWrapper<IViewCacheKey, IViewCacheItem>();
					newCache.Add(resolver.FileType, fileTypeDictionary);

					// we are writing to a heap location shared between threads, so we need a memory barrier here so threads reading this are guaranteed full write before read.
					CommonUtility.MemoryBarrier();
					// insert the updated reference in the top level dictionary. This needs to be the last step since every other heap access ends with here, and makes it immutable again for other threads
					_cache = newCache;
				}
				
				//we already have an existing sub dictionary here, and need to create a copy
				Dictionary<IViewCacheKey, IViewCacheItem> newFileTypeDictionary = new Dictionary<IViewCacheKey, IViewCacheItem>();
				// The bucket is copied here, including when it was just created with no entries.
				// The key cannot already be present, because the check under the lock ruled that
				// out, so Add does not throw.
				foreach (var kv2 in fileTypeDictionary._items)
				{
					newFileTypeDictionary.Add(kv2.Key, kv2.Value);
				}
				newFileTypeDictionary.Add(key, item);
				// we are writing to a heap location shared between threads, so we need a memory barrier here so threads reading this are guaranteed full write before read.
				CommonUtility.MemoryBarrier();
				// assign the copy to the resource cache type
				fileTypeDictionary._items = newFileTypeDictionary;

				// The lock is still held here, so GetValue runs before any other writer can
				// proceed.
				return item.GetValue<T>();
			}
		}

		/// <inheritdoc cref="ViewCacheBase.GetItemAsync{T}" />
		public override async ValueTask<T> GetItemAsync<T>(IViewCacheKey key, IViewCacheResolver resolver)
		{
			// The flow matches GetItem, but it uses the async lock so that waiting does not block
			// a thread.
			if ( !resolver.AllowAsynchronousAccess )
			{
				throw new InvalidOperationException("This view cache resolver does not allow asynchronous access.");
			}

			// this call doesn't need any locking as we keep the cache immutable. Every change of any level results in a new copy
			if ( _cache.TryGetValue( resolver.FileType, out var fileTypeDictionary ) && fileTypeDictionary._items.TryGetValue( key, out var cachedItem ) )
			{
				return await cachedItem.GetValueAsync<T>().ConfigureAwait(false);
			}

			// we need to get the lock here before the slow resolver is called, otherwise we risk running the resolver multiple times at once which would be harmfull
			using (await _syncRoot.LockAsync().ConfigureAwait(false))
			{
				// in the case some other thread was faster and has updated the cache while we were trying to grab the lock, use this new version.
				// note this can already be complete new equal objects to key if a complete copy was made
				if ( _cache.TryGetValue( resolver.FileType, out fileTypeDictionary ) && fileTypeDictionary._items.TryGetValue( key, out cachedItem ) )
				{
					return await cachedItem.GetValueAsync<T>().ConfigureAwait(false);
				}

				INonVersionedViewCacheResolver nonVersionedResolver = (INonVersionedViewCacheResolver)resolver;

				IViewCacheItem item = await nonVersionedResolver.GetItemAsync(key).ConfigureAwait(false);
				if ( item == null )
				{
					throw new Exception("resolver returned null");
				}

				//when checking if the cache contains the file type just like above it doesn't need any locking for the same reason. We have the lock already anyway.
				if ( !_cache.TryGetValue( resolver.FileType, out fileTypeDictionary ) )
				{
					// we need to create or copy the main cache dictionary
					Dictionary<string, DictionaryWrapper<IViewCacheKey, IViewCacheItem>> newCache = new Dictionary<string, DictionaryWrapper<IViewCacheKey, IViewCacheItem>>(StringComparer.Ordinal);
					foreach ( var kv in _cache )
					{
						newCache.Add(kv.Key, kv.Value);
					}

					// we need to create the sub dictionary instance here since one does not exist yet
					fileTypeDictionary = new DictionaryWrapper<IViewCacheKey, IViewCacheItem>();
					newCache.Add(resolver.FileType, fileTypeDictionary);

					// we are writing to a heap location shared between threads, so we need a memory barrier here so threads reading this are guaranteed full write before read.
					CommonUtility.MemoryBarrier();
					// insert the updated reference in the top level dictionary. This needs to be the last step since every other heap access ends with here, and makes it immutable again for other threads
					_cache = newCache;
				}
				
				//we already have an existing sub dictionary here, and need to create a copy
				Dictionary<IViewCacheKey, IViewCacheItem> newFileTypeDictionary = new Dictionary<IViewCacheKey, IViewCacheItem>();
				foreach (var kv2 in fileTypeDictionary._items)
				{
					newFileTypeDictionary.Add(kv2.Key, kv2.Value);
				}
				newFileTypeDictionary.Add(key, item);
				// we are writing to a heap location shared between threads, so we need a memory barrier here so threads reading this are guaranteed full write before read.
				CommonUtility.MemoryBarrier();
				// assign the copy to the resource cache type
				fileTypeDictionary._items = newFileTypeDictionary;

				// The lock is held across this await, so a slow GetValueAsync holds up every other
				// writer.
				return await item.GetValueAsync<T>().ConfigureAwait(false);
			}
		}


		/// <inheritdoc cref="ViewCacheBase.InvalidateItem" />
		public override bool InvalidateItem( string fileType, IViewCacheKey key )
		{
			// Dependencies are invalidated after the lock is released, so that callbacks cannot
			// run while the lock is held.
			bool invalidated = false;

			// We need to create a copy for the remaining items. to keep locking to a minimum

			using ( _syncRoot.LockSync() )
			{
				// The existence check comes first, so a missing key costs no copy.
				if ( _cache.TryGetValue( fileType, out var fileTypeDictionary ) && fileTypeDictionary._items.ContainsKey( key ) )
				{
					// we create a copy without the key we are supposed to invalidate
					Dictionary<IViewCacheKey, IViewCacheItem> newFileTypeDictionary = new Dictionary<IViewCacheKey, IViewCacheItem>();
					foreach ( var kv2 in fileTypeDictionary._items )
					{
						// the key itself is copied, so we use the Equals override. Notice the ContainsKey call above first checks for its existence, to avoid copying the whole dictionary
						if ( !kv2.Key.Equals( key ) )
						{
							newFileTypeDictionary.Add(kv2.Key, kv2.Value);
						}
					}
					// we are writing to a heap location shared between threads, so we need a memory barrier here so threads reading this are guaranteed full write before read.
					CommonUtility.MemoryBarrier();
					// assign the copy to the resource cache type
					fileTypeDictionary._items = newFileTypeDictionary;
					
					// Returns false when either the bucket or the key is missing.
					invalidated = true;
				}
			}

			if ( invalidated )
			{
				InvalidateItemDependencies( fileType, key );
			}

			return invalidated;
		}

		/// <inheritdoc cref="ViewCacheBase.InvalidateAllItems" />
		public override void InvalidateAllItems(string fileType)
		{
			// this call doesn't need any locking as we keep the cache immutable. Every change of any level results in a new copy, and we just iteratate over a list of keys

			if ( _cache.TryGetValue( fileType, out var fileTypeDictionary ) )
			{
				// Enumerating the snapshot is valid even while InvalidateItem swaps _items,
				// because the old dictionary is never modified. Each call copies the bucket once
				// more, so clearing n entries costs O(n²).
				foreach ( var kv in fileTypeDictionary._items )
				{
					InvalidateItem(fileType, kv.Key);
				}
			}
		}

		/// <summary>
		/// A mutable holder, so one bucket's contents can be swapped without copying the top-level
		/// dictionary.
		/// </summary>
		private sealed class DictionaryWrapper<TKey, TValue> where TKey : notnull
		{
			// using a different member name to make debugging/dump files a little bit more readable
			internal volatile Dictionary<TKey , TValue> _items = new Dictionary<TKey, TValue>();
		}
	}
}
