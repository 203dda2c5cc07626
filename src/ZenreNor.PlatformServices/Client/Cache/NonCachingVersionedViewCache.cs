/*
 * Fetches items through a versioned resolver on every call and stores nothing. Each GetItem or
 * GetItemAsync first checks that the resolver allows that access mode. It then asks the resolver
 * for its current cache identity and gets a disposable item resolver for that identity and key.
 * Finally it returns the item's typed value. Both invalidation methods do nothing.
 */
using ZenreNor.Logging;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
	public sealed class NonCachingVersionedViewCache : ViewCacheBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NonCachingVersionedViewCache" /> class.
		/// </summary>
		public NonCachingVersionedViewCache()
		{
		}

		/// <inheritdoc cref="ViewCacheBase.GetItem{T}" />
		public override T GetItem<T>(IViewCacheKey key, IViewCacheResolver resolver)
		{
			if (!resolver.AllowSynchronousAccess)
			{
				throw new InvalidOperationException("This view cache resolver does not allow synchronous access.");
			}

			// The cast throws InvalidCastException for a resolver that does not implement
			// IVersionedViewCacheResolver.
			IVersionedViewCacheResolver versionedResolver = (IVersionedViewCacheResolver)resolver;

			// The identity is read anew on each call, so every lookup uses whatever identity the
			// resolver reports at that moment.
			string cacheIdentity = versionedResolver.GetCacheIdentity();

			using ItemResolver<IViewCacheItem> itemResolver = versionedResolver.GetItemResolver( cacheIdentity, key);

			IViewCacheItem item = itemResolver.GetItem();

			// The value is read inside the using scope, before the item resolver is disposed.
			return item.GetValue<T>();
		}

		/// <inheritdoc cref="ViewCacheBase.GetItemAsync{T}" />
		public override async ValueTask<T> GetItemAsync<T>(IViewCacheKey key, IViewCacheResolver resolver)
		{
			if ( !resolver.AllowAsynchronousAccess )
			{
				throw new InvalidOperationException("This view cache resolver does not allow asynchronous access.");
			}

			IVersionedViewCacheResolver versionedResolver = (IVersionedViewCacheResolver)resolver;

			string cacheIdentity = versionedResolver.GetCacheIdentity();

			using ItemResolverAsync<IViewCacheItem> itemResolver = versionedResolver.GetItemResolverAsync( cacheIdentity, key);

			IViewCacheItem item = await itemResolver.GetItemAsync().ConfigureAwait(false);

			return await item.GetValueAsync<T>().ConfigureAwait(false);
		}


		/// <inheritdoc cref="ViewCacheBase.InvalidateItem" />
		public override bool InvalidateItem( string fileType, IViewCacheKey key )
		{
			// Returns true every time, since no entry is kept that could be removed.
			return true;
		}

		/// <inheritdoc cref="ViewCacheBase.InvalidateAllItems" />
		public override void InvalidateAllItems( string fileType )
		{
		}
	}
}
