namespace ZenreNor.PlatformServices.Client.Cache
{
	using System.Threading.Tasks;


	/// <summary>
	/// Non versioned view cache resolver.
	/// </summary>
	public interface INonVersionedViewCacheResolver : IViewCacheResolver
	{
		/// <summary>
		/// Retrieves item from the cache.
		/// </summary>
		/// <returns>cache item</returns>
		/// <param name="key">key identifiying the cache entry.</param>
		IViewCacheItem GetItem(IViewCacheKey key);

		/// <summary>
		/// Retrieves item from the cache.
		/// </summary>
		/// <returns>cache item.</returns>
		/// <param name="key">key identifiying the cache entry.</param>
		ValueTask<IViewCacheItem> GetItemAsync(IViewCacheKey key);
	}
}
