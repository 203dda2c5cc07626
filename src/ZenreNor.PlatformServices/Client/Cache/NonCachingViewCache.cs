/*
 * Fetches items straight from a non-versioned resolver on every call and stores nothing. Each
 * access checks that the resolver allows the sync or async mode and casts it to
 * INonVersionedViewCacheResolver. It then asks the resolver for the item by key and returns the
 * item's typed value. Invalidation does nothing.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
	public sealed class NonCachingViewCache : ViewCacheBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NonCachingViewCache" /> class.
		/// </summary>
		public NonCachingViewCache()
		{
		}

		/// <inheritdoc cref="ViewCacheBase.GetItem{T}" />
		public override T GetItem<T>(IViewCacheKey key, IViewCacheResolver resolver)
		{
			if (!resolver.AllowSynchronousAccess)
			{
				throw new InvalidOperationException("This view cache resolver does not allow synchronous access.");
			}

			// The cast throws InvalidCastException for a resolver that does not implement this
			// interface.
			INonVersionedViewCacheResolver nonVersionedResolver = (INonVersionedViewCacheResolver)resolver;

			IViewCacheItem item = nonVersionedResolver.GetItem(key);

			return item.GetValue<T>();
		}

		/// <inheritdoc cref="ViewCacheBase.GetItemAsync{T}" />
		public override async ValueTask<T> GetItemAsync<T>(IViewCacheKey key, IViewCacheResolver resolver)
		{
			// The sync and async flags are checked separately, so a resolver may allow one path
			// and reject the other.
			if ( !resolver.AllowAsynchronousAccess )
			{
				throw new InvalidOperationException("This view cache resolver does not allow asynchronous access.");
			}

			INonVersionedViewCacheResolver nonVersionedResolver = (INonVersionedViewCacheResolver)resolver;

			IViewCacheItem item = await nonVersionedResolver.GetItemAsync(key).ConfigureAwait(false);

			return await item.GetValueAsync<T>().ConfigureAwait(false);
		}


		/// <inheritdoc cref="ViewCacheBase.InvalidateItem" />
		public override bool InvalidateItem( string fileType, IViewCacheKey key )
		{
			// Returns true every time, because there is nothing cached to remove.
			return true;
		}

		/// <inheritdoc cref="ViewCacheBase.InvalidateAllItems" />
		public override void InvalidateAllItems( string fileType )
		{
		}
	}
}
