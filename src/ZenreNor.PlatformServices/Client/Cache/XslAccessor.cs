namespace ZenreNor.PlatformServices.Client.Cache
{
	using System;
	using System.Threading.Tasks;
	using ZenreNor.Logging;
	using CSClientCache = ZenreNor.Logging.CSClientCache;

	/// <summary>
	/// Xsl accessor.
	/// </summary>
	public class XslAccessor : ViewCacheAccessorInstance, IXslAccessor
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public XslAccessor()
		{
		}

		/// <summary>
		/// Validate if all necessary resolvers are registered.
		/// </summary>
		public override void Validate()
		{
			base.Validate();

			if (_resolver == null)
			{
				throw new Exception("No resolver registered");
			}
		}

		/// <summary>
		/// Register a resolver with this accessor.
		/// </summary>
		/// <param name="resolver">view resolver.</param>
		public void RegisterResolver(IViewCacheResolver resolver)
		{
			_resolver = resolver;
		}

		/// <summary>
		/// Retrieve an Xsl (override) file.
		/// </summary>
		public string GetXsl(string viewUri, string viewMode)
		{
			if (string.IsNullOrEmpty(viewUri))
				throw new ArgumentNullException("key");
			if (viewUri.IndexOf('\\') >= 0)
				throw new InvalidOperationException("Illegal character '\\' in xsl uri");
			if (viewUri[0] != '/')
				viewUri = "/" + viewUri;

			// resolve
			var key = new XslCacheKey(viewMode, viewUri);
			// A null result counts as a miss and is logged. viewMode is passed on as given and is
			// not checked.
			var item = ViewCacheLocator.Invoke().GetItem<string>(key, _resolver);

			if (item == null)
			{
				CSClientCache.XslNotFoundEvent.Log(viewUri);
			}

			return item;
		}

		/// <summary>
		/// Retrieve an Xsl (override) file.
		/// </summary>
		public async ValueTask<string> GetXslAsync(string viewUri, string viewMode)
		{
			if (string.IsNullOrEmpty(viewUri))
				throw new ArgumentNullException("key");
			if (viewUri.IndexOf('\\') >= 0)
				throw new InvalidOperationException("Illegal character '\\' in xsl uri");
			if (viewUri[0] != '/')
				viewUri = "/" + viewUri;

			// resolve
			var key = new XslCacheKey(viewMode, viewUri);
			var item = await ViewCacheLocator.Invoke().GetItemAsync<string>(key, _resolver).ConfigureAwait(false);

			if (item == null)
			{
				CSClientCache.XslNotFoundEvent.Log(viewUri);
			}

			return item;
		}

		/// <summary>
		/// Invalidate all the xsl items in the cache.
		/// </summary>
		public void InvalidateAllXsl()
		{
			ViewCacheLocator.Invoke().InvalidateAllItems(_resolver.FileType);
		}

		/// <summary>
		/// Invalidate a specific Xsl (Override) file
		/// </summary>
		/// <param name="key">view uri.</param>
		/// <param name="viewMode">view mode.</param>
		public bool InvalidateXsl(string key, string viewMode)
		{
			// Empty keys and keys containing a backslash return false instead of throwing, unlike
			// GetXsl.
			if (string.IsNullOrEmpty(key))
				return false;
			else if (key.IndexOf('\\') >= 0)
				return false;
			else
			{
				// The key is given the same leading-slash form as GetXsl, so it matches the entry
				// that GetXsl stored.
				if (key[0] != '/')
					key = "/" + key;

				var ckey = new XslCacheKey(viewMode, key);
				return ViewCacheLocator.Invoke().InvalidateItem(_resolver.FileType, ckey);
			}

		}

		IViewCacheResolver _resolver = null;
	}
}
