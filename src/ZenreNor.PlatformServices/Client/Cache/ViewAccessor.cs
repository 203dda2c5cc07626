namespace ZenreNor.PlatformServices.Client.Cache
{
	using System;
	using System.Threading.Tasks;
	using ZenreNor.Logging;
	using CSClientCache = ZenreNor.Logging.CSClientCache;
	using ZenreNor.PlatformServices.Shared.Protocol;

	/// <summary>
	/// Cache acccessor for reading views.
	/// </summary>
	public class ViewAccessor : ViewCacheAccessorInstance, IViewAccessor
	{
		/// <summary>
		/// Contructor.
		/// </summary>
		public ViewAccessor()
		{
		}

		/// <summary>
		/// Validate if all necessary resolvers are registered.
		/// </summary>
		public override void Validate()
		{
			base.Validate();

			// Registration calls Validate, so an accessor must have its resolver set before it is
			// registered with the main accessor.
			if (_resolver == null)
			{
				throw new Exception("No resolver registered");
			}
		}

		/// <summary>
		/// Register a resolver
		/// </summary>
		/// <param name="resolver">view resolver.</param>
		public void RegisterResolver(IViewCacheResolver resolver)
		{
			_resolver = resolver;
		}

		/// <summary>
		/// Get view for given view identity.
		/// </summary>
		/// <returns>view</returns>
		/// <param name="viewId">view identity.</param>
		public ViewObject GetView(ViewIdentity viewId)
		{
			if (viewId == null)
				throw new ArgumentNullException("viewId");

			// resolve
			var key = new ViewCacheKey(viewId.Mode, viewId.Uri, viewId.ClassId);
			// Lookups go through the shared cache with this accessor's resolver, so each accessor
			// reads and fills its own resolver's entries.
			var item = ViewCacheLocator.Invoke().GetItem<ViewObject>(key, _resolver);
			// An item whose Id is Guid.Empty is treated as not found, the same as null, but it is
			// still returned to the caller.
			if (item == null || Guid.Empty.Equals(item.Id) == true)
			{
				// try to log
				if (string.IsNullOrEmpty(viewId.Uri) == false)
				{
					// Only lookups with a non-empty uri are logged, so class-only lookups that
					// miss produce no event.
					CSClientCache.ViewNotFoundEvent.Log(viewId.Uri, viewId.ClassId, viewId.Mode);
				}
			}

			return item;
		}

		/// <summary>
		/// Get view for given view identity.
		/// </summary>
		/// <returns>view</returns>
		/// <param name="viewUri">view uri, possibly empty.</param>
		/// <param name="classId">class id, can't be null.</param>
		public ViewObject GetView(string viewUri, string classId)
		{
			// The mode comes from the resolver's DefaultViewPlatform; calling this before a
			// resolver is registered throws a NullReferenceException.
			return GetView(viewUri, classId, _resolver.DefaultViewPlatform);
		}

		/// <summary>
		/// Get view for given view identity.
		/// </summary>
		/// <returns>view</returns>
		/// <param name="viewUri">view uri, possibly empty.</param>
		/// <param name="classId">class id, can't be null.</param>
		/// <param name="mode">view mode, can't be null or empty.</param>
		public ViewObject GetView(string viewUri, string classId, string mode)
		{
			if (string.IsNullOrEmpty(classId))
				throw new ArgumentNullException("classId");
			if (string.IsNullOrEmpty(mode))
				throw new ArgumentNullException("mode");

			// Sanity check using 'target uri'
			if (string.IsNullOrEmpty(viewUri) == false)
			{
				// A backslash is rejected rather than converted, so "a\b" throws instead of being
				// looked up.
				if (viewUri.IndexOf('\\') >= 0)
					throw new InvalidOperationException("Illegal character '\\' in view uri");

				// A leading slash is added so that "home" and "/home" map to the same cache key.
				// An empty uri is left as it is and takes part in the key, so a class-only lookup
				// gets its own entry.
				if (viewUri[0] != '/')
					viewUri = "/" + viewUri;
			}

			// resolve
			var key = new ViewCacheKey(mode, viewUri, classId);
			var item = ViewCacheLocator.Invoke().GetItem<ViewObject>(key, _resolver);
			if (item == null || Guid.Empty.Equals(item.Id) == true)
			{
				// try to log
				if (string.IsNullOrEmpty(viewUri) == false)
				{
					CSClientCache.ViewNotFoundEvent.Log(viewUri, classId, mode);
				}
			}

			return item;
		}

		/// <summary>
		/// Get view for given view identity.
		/// </summary>
		/// <returns>view</returns>
		/// <param name="viewId">view identity.</param>
		public async ValueTask<ViewObject> GetViewAsync(ViewIdentity viewId)
		{
			if (viewId == null)
				throw new ArgumentNullException("viewId");

			// resolve
			var key = new ViewCacheKey(viewId.Mode, viewId.Uri, viewId.ClassId);
			var item = await ViewCacheLocator.Invoke().GetItemAsync<ViewObject>(key, _resolver).ConfigureAwait(false);
			if (item == null || Guid.Empty.Equals(item.Id) == true)
			{
				// try to log
				if (string.IsNullOrEmpty(viewId.Uri) == false)
				{
					CSClientCache.ViewNotFoundEvent.Log(viewId.Uri, viewId.ClassId, viewId.Mode);
				}
			}

			return item;
		}

		/// <summary>
		/// Get view for given view identity.
		/// </summary>
		/// <returns>view</returns>
		/// <param name="viewUri">view uri, possibly empty.</param>
		/// <param name="classId">class id, can't be null.</param>
		public ValueTask<ViewObject> GetViewAsync(string viewUri, string classId)
		{
			return GetViewAsync(viewUri, classId, _resolver.DefaultViewPlatform);
		}

		/// <summary>
		/// Get view for given view identity.
		/// </summary>
		/// <returns>view</returns>
		/// <param name="viewUri">view uri, possibly empty.</param>
		/// <param name="classId">class id, can't be null.</param>
		/// <param name="mode">view mode, can't be null or empty.</param>
		public async ValueTask<ViewObject> GetViewAsync(string viewUri, string classId, string mode)
		{
			if (string.IsNullOrEmpty(classId))
				throw new ArgumentNullException("classId");
			if (string.IsNullOrEmpty(mode))
				throw new ArgumentNullException("mode");
			// Sanity check using target uri
			if (string.IsNullOrEmpty(viewUri) == false)
			{
				if (viewUri.IndexOf('\\') >= 0)
					throw new InvalidOperationException("Illegal character '\\' in view uri");

				if (viewUri[0] != '/')
					viewUri = "/" + viewUri;
			}

			// resolve
			var key = new ViewCacheKey(mode, viewUri, classId);
			var item = await ViewCacheLocator.Invoke().GetItemAsync<ViewObject>(key, _resolver).ConfigureAwait(false);
			if (item == null || Guid.Empty.Equals(item.Id) == true)
			{
				// try to log
				if (string.IsNullOrEmpty(viewUri) == false)
				{
					CSClientCache.ViewNotFoundEvent.Log(viewUri, classId, mode);
				}
			}

			return item;
		}

		/// <summary>
		/// Invalidate all the views in this cache
		/// </summary>
		public void InvalidateAllViews()
		{
			ViewCacheLocator.Invoke().InvalidateAllItems(_resolver.FileType);
		}

		/// <summary>
		/// Invalidate an entry in the view cache.
		/// </summary>
		/// <param name="viewUri">view uri.</param>
		/// <returns>true if item is invalidated.</returns>
		public bool InvalidateView(string viewUri)
		{
			return InvalidateView(viewUri, _resolver.DefaultViewPlatform);
		}

		/// <summary>
		/// Invalidate an entry in the view cache.
		/// </summary>
		/// <param name="viewUri">view uri.</param>
		/// <param name="mode">view mode, can't be null or empty.</param>
		/// <returns>true if item is invalidated.</returns>
		public bool InvalidateView(string viewUri, string mode)
		{
			// Empty input returns false rather than throwing, unlike the GetView overloads.
			if (string.IsNullOrEmpty(viewUri) || string.IsNullOrEmpty(mode))
				return false;

			// Sanity check using target uri
			if (viewUri.IndexOf('\\') >= 0)
				throw new InvalidOperationException("Illegal character '\\' in view uri");

			if (viewUri[0] != '/')
				viewUri = "/" + viewUri;

			// This key has no class id, so it matches only entries stored under a uri and mode.
			var key = new ViewCacheKey(mode, viewUri);

			return ViewCacheLocator.Invoke().InvalidateItem(_resolver.FileType, key);
		}

		/// <summary>
		/// Invalidate an entry in the view cache.
		/// </summary>
		/// <param name="classId">view classId.</param>
		/// <returns>true if item is invalidated.</returns>
		public bool InvalidateEmptyView(string classId)
		{
			return InvalidateEmptyView(classId, _resolver.DefaultViewPlatform);
		}

		/// <summary>
		/// Invalidate an entry in the view cache.
		/// </summary>
		/// <param name="classId">view classId.</param>
		/// <param name="mode">view mode, can't be null or empty.</param>
		/// <returns>true if item is invalidated.</returns>
		public bool InvalidateEmptyView(string classId, string mode)
		{
			if (string.IsNullOrEmpty(classId) || string.IsNullOrEmpty(mode))
				return false;

			// An empty uri plus the class id builds the same key that GetView uses when it has no
			// uri, so this invalidates a class-only entry.
			var key = new ViewCacheKey(mode, string.Empty, classId);
			return ViewCacheLocator.Invoke().InvalidateItem(_resolver.FileType, key);
		}

		/// <summary>
		/// Set by RegisterResolver; while it is null, every member that reads it fails.
		/// </summary>
		IViewCacheResolver _resolver;
	}
}
