using ZenreNor.Logging;
using CSClientCache = ZenreNor.Logging.CSClientCache;
using ZenreNor.PlatformServices.Shared.Data;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
	/// <summary>
	/// Resolves resources by path. RegisterResolver must be called before use, and Validate checks
	/// that it was.
	/// </summary>
	public class ResourceAccessor : ViewCacheAccessorInstance, IResourceAccessor, IViewCacheAccsessor
	{
		private IViewCacheResolver _resolver;

		public ResourceAccessor()
		{
		}
			
		public override void Validate()
		{
			base.Validate ();
			if (_resolver == null)
			{
				throw new Exception ("No resolver registered");
			}
		}

		public void RegisterResolver(IViewCacheResolver resolver)
		{
			_resolver = resolver;
		}

		/// <summary>
		/// Gets a resource for the specified key.
		/// </summary>
		/// <param name="key">The uri of the resource. Cannot be null. If the resource was not found, an empty ResourceDictionary is returned.</param>
		/// <returns>
		/// The resource identified by key, or an empty ResourceDictionary if the key was not found.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">Thrown if key is null.</exception>
		public ResourceDictionary GetResource(string key)
		{
			// Both null and empty strings are reported as ArgumentNullException.
			if (string.IsNullOrEmpty (key))
				throw new ArgumentNullException("key");

			// Backslashes are rejected, so that one resource cannot be reached under two different
			// path spellings.
			if (key.IndexOf('\\') >= 0)
			{
				throw new InvalidOperationException ("Illegal character '\\' in resource uri");
			}
			// make sure the key starts with a forward slash
			if (key[0] != '/')
			{
				// Keys are normalised to a leading slash, so "a/b" and "/a/b" map to the same
				// cache entry.
				key = '/' + key;
			}
			ResourceCacheKey resourceEntryKey = new ResourceCacheKey(key);

			ResourceDictionary result = ViewCacheLocator().GetItem<ResourceDictionary>(resourceEntryKey, _resolver);

			// Missing resources are only logged. The result, even when null, is returned to the
			// caller.
			if (result == null || result.IsEmpty)
			{
				CSClientCache.ResourceDictionaryNotFoundEvent.Log(key);
			}

			return result;
		}

		/// <summary>
		/// Gets a resource for the specified key.
		/// </summary>
		/// <param name="key">The uri of the resource. Cannot be null. If the resource was not found, an empty ResourceDictionary is returned.</param>
		/// <returns>
		/// The resource identified by key, or an empty ResourceDictionary if the key was not found.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">Thrown if key is null.</exception>
		public async ValueTask<ResourceDictionary> GetResourceAsync(string key)
		{
			if (string.IsNullOrEmpty (key))
				throw new ArgumentNullException("key");

			if (key.IndexOf('\\') >= 0)
			{
				throw new InvalidOperationException ("Illegal character '\\' in resource uri");
			}
			// make sure the key starts with a forward slash
			if (key[0] != '/')
			{
				key = '/' + key;
			}
			ResourceCacheKey resourceEntryKey = new ResourceCacheKey(key);

			ResourceDictionary result = await ViewCacheLocator().GetItemAsync<ResourceDictionary>(resourceEntryKey, _resolver).ConfigureAwait(false);

			if (result == null || result.IsEmpty)
			{
				CSClientCache.ResourceDictionaryNotFoundEvent.Log(key);
			}

			return result;
		}

		public void InvalidateAllResources()
		{
			// Only the bucket of this accessor's resolver type is cleared.
			ViewCacheLocator().InvalidateAllItems( _resolver.FileType );
		}

		/// <summary>
		/// Invalidates the resource for the specified key.
		/// </summary>
		/// <param name="key">The uri of the resource. Cannot be null.</param>
		/// <returns>true if the key was removed, false if the key was not found.</returns>
		public bool InvalidateResource(string key)
		{
			// Invalidation never throws on a bad key. It reports false, just as it does for a key
			// that is not cached.
			if (string.IsNullOrEmpty (key))
				return false;

			if (key.IndexOf('\\') >= 0)
			{
				// invalid key definition.
				return false;
			}
			// make sure the key starts with a forward slash
			if (key[0] != '/')
			{
				key = '/' + key;
			}
			ResourceCacheKey resourceEntryKey = new ResourceCacheKey(key);

			return ViewCacheLocator().InvalidateItem(_resolver.FileType, resourceEntryKey);
		}
	}
}
