using ZenreNor.PlatformServices.Views.Contracts;
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.Cache
{
	/// <summary>
	/// Abstract base for views from `ViewService` and `ViewServiceAsync` contracts.
	/// </summary>
	public abstract class ViewResolverBase : IViewCacheResolver
	{
		private readonly ViewCacheAccessorInstance _accessor;

		/// <summary>
		/// The default view platform for the given resolver.
		/// </summary>
		public abstract string DefaultViewPlatform { get; }
		/// <summary>
		/// The names of files this resolver is responsible for resolving.
		/// </summary>
		public abstract string FileType { get; }
		/// <summary>
		/// Determines whether this instance allows `GetViewBy*()` methods.
		/// </summary>
		public abstract bool AllowSynchronousAccess { get; }
		/// <summary>
		/// Determines whether this instance allows `GetViewBy*Async()` methods.
		/// </summary>
		public abstract bool AllowAsynchronousAccess { get; }

		/// <summary>
		/// Raised when a view should be registered for additional dependencies.
		/// </summary>
		public event EventHandler<RegisterViewDependenciesEventArgs> RegisterAdditionalViewDependencies;

		/// <summary>
		/// Instantiates the class.
		/// </summary>
		/// <param name="accessor">The view accessor instance for getting paths.</param>
		protected ViewResolverBase(ViewCacheAccessorInstance accessor)
		{
			_accessor = accessor;
		}

		/// <summary>
		/// Registers dependencies for cached views based on file references.
		/// </summary>
		/// <param name="key">The cache key.</param>
		/// <param name="view">The view being cached.</param>
		protected virtual void RegisterViewDependencies(IViewCacheKey key, ViewObject view)
		{
			// Only references of the matching file type become include dependencies. The
			// comparison is case-insensitive.
			foreach (var fileReference in view.ViewReferences)
			{
				var viewUri = fileReference.Uri;
				var fileType = fileReference.FileType;
				if (string.Equals("AF79FE8E-FC59-40EE-9557-B2C839E209D9", fileType, StringComparison.OrdinalIgnoreCase))
				{
					// The dependant is recorded as this resolver's file type and key, and the
					// target key is built from the app id, view mode and URI.
					_accessor.ViewCacheLocator().RegisterDependency(FileType, key, fileType, new ViewIncludeCacheKey(_accessor.MainAccessor.AppId, view.ViewVersion.Mode, viewUri));
				}
			}

			// The delegate is copied to a local first, so a handler removed concurrently cannot
			// leave a null to invoke.
			var handler = RegisterAdditionalViewDependencies;
			if (handler != null)
			{
				handler(this, new RegisterViewDependenciesEventArgs(_accessor, view, FileType, key, _accessor.ViewCacheLocator().RegisterDependency));
			}
		}
	}

	/// <summary>
	/// Wraps an instance of `IViewService` that will pull non-versioned views.
	/// </summary>
	public class NonVersionedViewResolver : ViewResolverBase, INonVersionedViewCacheResolver
	{
		private readonly Func<IViewService> _viewService;
		private readonly Func<IViewServiceAsync> _viewServiceAsync;
		/// <summary>
		/// Duplicates the base class's private accessor, because the base field cannot be reached
		/// from here.
		/// </summary>
		private readonly ViewCacheAccessorInstance _accessor;
		private readonly string _defaultViewPlatform;

		/// <summary>
		/// Instantiates the class with a concrete instance of `IViewService` and/or `IViewServiceAsync`.
		/// </summary>
		/// <param name="accessor">The view accessor instance for getting paths.</param>
		/// <param name="viewService">The view service implementation to use.</param>
		/// <param name="viewServiceAsync">The async view service implementation to use.</param>
		/// <param name="defaultViewPlatform">The default view platform, e.g. "W2016".</param>
		public NonVersionedViewResolver(ViewCacheAccessorInstance accessor, IViewService viewService, IViewServiceAsync viewServiceAsync, string defaultViewPlatform)
			: base(accessor)
		{
			_accessor = accessor;
			// Wrapping the instances keeps one code path for both constructors. A null service
			// stays a null delegate, so the matching Allow* property reports false.
			_viewService = viewService != null ? () => viewService : (Func<IViewService>)null;
			_viewServiceAsync = viewServiceAsync != null ? () => viewServiceAsync : (Func<IViewServiceAsync>)null;
			_defaultViewPlatform = defaultViewPlatform;
		}

		/// <summary>
		/// Instantiates the class with providers for `IViewService` and/or `IViewServiceAsync`.
		/// </summary>
		/// <param name="accessor">The view accessor instance for getting paths.</param>
		/// <param name="viewService">The provider for `IViewService`, if any.</param>
		/// <param name="viewServiceAsync">The provider for `IViewServiceAsync`, if any.</param>
		/// <param name="defaultViewPlatform">The default view platform, e.g. "W2016".</param>
		public NonVersionedViewResolver(ViewCacheAccessorInstance accessor, Func<IViewService> viewService, Func<IViewServiceAsync> viewServiceAsync, string defaultViewPlatform)
			: base(accessor)
		{
			_accessor = accessor;
			_viewService = viewService;
			_viewServiceAsync = viewServiceAsync;
			_defaultViewPlatform = defaultViewPlatform;
		}

		/// <summary>
		/// The default view platform for the given resolver.
		/// </summary>
		/// <value>The default view platform.</value>
		public override string DefaultViewPlatform => _defaultViewPlatform;
		/// <summary>
		/// The names of files this resolver is responsible for resolving.
		/// </summary>
		/// <value>The name of the single file type for views.</value>
		public override string FileType => "45D38362-25CB-4A42-9609-3FB8C3B824F9";
		/// <summary>
		/// Determines whether this instance allows `GetViewBy*Async()` methods.
		/// </summary>
		/// <value><c>True</c> if `GetViewByNameAsync()` may be called on this instance; otherwise, <c>false</c>.</value>
		public override bool AllowAsynchronousAccess => _viewServiceAsync != null;
		/// <summary>
		/// Determines whether this instance allows `GetViewBy*()` methods.
		/// </summary>
		/// <value><c>True</c> if `GetViewByName()` may be called on this instance; otherwise, <c>false</c>.</value>
		public override bool AllowSynchronousAccess => _viewService != null;

		/// <summary>
		/// Invokes the configured `IViewService` to retrieve views.
		/// </summary>
		/// <param name="key">The cache key.</param>
		/// <returns>The retrieved cache item.</returns>
		public IViewCacheItem GetItem(IViewCacheKey key)
		{
			// Throws InvalidCastException for any key type other than ViewCacheKey.
			var viewKey = (ViewCacheKey)key;

			var viewService = _viewService();
			if (viewService == null)
			{
				throw new Exception("No view service");
			}

			var view = viewService.GetViewByName(viewKey.ViewUri, viewKey.ClassId, viewKey.ViewMode);
			if (view == null)
			{
				throw new Exception("GetViewByName() returned null");
			}

			// Dependencies are registered before the item is cached. If the fetch throws, nothing
			// is registered.
			RegisterViewDependencies(key, view);

			return new ViewCacheItem(view);
		}

		/// <summary>
		/// Asynchronously loads a cache item.
		/// </summary>
		/// <param name="key">The cache key.</param>
		/// <returns>The retrieved cache item.</returns>
		public async ValueTask<IViewCacheItem> GetItemAsync(IViewCacheKey key)
		{
			var viewKey = (ViewCacheKey)key;

			var viewService = _viewServiceAsync();
			if (viewService == null)
			{
				throw new Exception("No view service");
			}

			var view = await viewService.GetViewByNameAsync(viewKey.ViewUri, viewKey.ClassId, viewKey.ViewMode).ConfigureAwait(false);
			if (view == null)
			{
				throw new Exception("GetViewByName() returned null");
			}

			RegisterViewDependencies(key, view);

			return new ViewCacheItem(view);
		}
	}

	/// <summary>
	/// Wraps an instance of `IViewService` that will pull versioned views.
	/// </summary>
	public abstract class VersionedViewResolver : ViewResolverBase, IVersionedViewCacheResolver
	{
		private readonly Func<IViewService> _viewService;
		private readonly Func<IViewServiceAsync> _viewServiceAsync;
		private readonly string _defaultViewPlatform;

		/// <summary>
		/// Determines whether or not the cache should use one item group for all versions.
		/// </summary>
		/// <returns><c>True</c> if the cache identity version key identifies the cache instance; otherwise, <c>false</c>.</returns>
		public abstract bool CacheIdentityVersionKeysForCacheType();

		/// <summary>
		/// Provides a unique identifier to use for determining versions.
		/// </summary>
		/// <returns>The respective identifier.</returns>
		public abstract string GetCacheIdentity();

		/// <summary>
		/// Instantiates the class with a concrete instance of `IViewService` and/or `IViewServiceAsync`.
		/// </summary>
		/// <param name="accessor">The view accessor instance for getting paths.</param>
		/// <param name="viewService">The view service implementation to use.</param>
		/// <param name="viewServiceAsync">The async view service implementation to use.</param>
		/// <param name="defaultViewPlatform">The default view platform, e.g. "W2016".</param>
		public VersionedViewResolver(ViewCacheAccessorInstance accessor, IViewService viewService, IViewServiceAsync viewServiceAsync, string defaultViewPlatform)
			: base(accessor)
		{
			_viewService = () => viewService;
			_viewServiceAsync = () => viewServiceAsync;
			_defaultViewPlatform = defaultViewPlatform;
		}

		/// <summary>
		/// Instantiates the class with providers for `IViewService` and/or `IViewServiceAsync`.
		/// </summary>
		/// <param name="accessor">The view accessor instance for getting paths.</param>
		/// <param name="viewService">The provider for `IViewService`, if any.</param>
		/// <param name="viewServiceAsync">The provider for `IViewServiceAsync`, if any.</param>
		/// <param name="defaultViewPlatform">The default view platform, e.g. "W2016".</param>
		public VersionedViewResolver(ViewCacheAccessorInstance accessor, Func<IViewService> viewService, Func<IViewServiceAsync> viewServiceAsync, string defaultViewPlatform)
			: base(accessor)
		{
			_viewService = viewService;
			_viewServiceAsync = viewServiceAsync;
			_defaultViewPlatform = defaultViewPlatform;
		}

		/// <summary>
		/// The default view platform for the given resolver.
		/// </summary>
		/// <value>The default view platform.</value>
		public override string DefaultViewPlatform => _defaultViewPlatform;
		/// <summary>
		/// The names of files this resolver is responsible for resolving.
		/// </summary>
		/// <value>The name of the single file type for views.</value>
		public override string FileType => "45D38362-25CB-4A42-9609-3FB8C3B824F9";

		private sealed class DefaultViewResolver : ItemResolver<IViewCacheItem>
		{
			private readonly Func<IViewService> _viewService;
			private readonly ViewCacheKey _key;
			private readonly Action<IViewCacheKey, ViewObject> _registerViewDependencies;

			public DefaultViewResolver(Func<IViewService> viewService, ViewCacheKey key, Action<IViewCacheKey, ViewObject> registerViewDependencies)
			{
				_viewService = viewService;
				_key = key;
				_registerViewDependencies = registerViewDependencies;
			}

			/// <summary>
			/// Every view from this resolver shares one empty version bucket.
			/// </summary>
			public override string VersionKey => string.Empty;

			/// <summary>
			/// Holds nothing that needs releasing.
			/// </summary>
			public override void Dispose()
			{
			}

			public override IViewCacheItem GetItem()
			{
				var viewService = _viewService();
				if (viewService == null)
				{
					throw new Exception("No view service");
				}

				var view = viewService.GetViewByName(_key.ViewUri, _key.ClassId, _key.ViewMode);
				if (view == null)
				{
					throw new Exception("GetViewByName() returned null");
				}

				// Registration happens inside the cache's lock, because GetItem is called from
				// there.
				_registerViewDependencies(_key, view);

				return new ViewCacheItem(view);
			}
		}

		private sealed class DefaultViewResolverAsync : ItemResolverAsync<IViewCacheItem>
		{
			private readonly Func<IViewServiceAsync> _viewService;
			private readonly ViewCacheKey _key;
			private readonly Action<IViewCacheKey, ViewObject> _registerViewDependencies;

			public DefaultViewResolverAsync(Func<IViewServiceAsync> viewService, ViewCacheKey key, Action<IViewCacheKey, ViewObject> registerViewDependencies)
			{
				_viewService = viewService;
				_key = key;
				_registerViewDependencies = registerViewDependencies;
			}

			public override string VersionKey => string.Empty;

			public override void Dispose()
			{
			}

			public override async ValueTask<IViewCacheItem> GetItemAsync()
			{
				var viewService = _viewService();
				if (viewService == null)
				{
					throw new Exception("No view service");
				}

				var view = await viewService.GetViewByNameAsync(_key.ViewUri, _key.ClassId, _key.ViewMode).ConfigureAwait(false);
				if (view == null)
				{
					throw new Exception("GetViewByName() returned null");
				}

				_registerViewDependencies(_key, view);

				return new ViewCacheItem(view);
			}
		}


		/// <summary>
		/// Provides an item resolver obtained from `IViewService`.
		/// </summary>
		/// <param name="identity">The cache identity if any.</param>
		/// <param name="key">The cache key.</param>
		/// <returns>The respective resolver instance.</returns>
		public ItemResolver<IViewCacheItem> GetItemResolver(string identity, IViewCacheKey key)
		{
			var viewKey = (ViewCacheKey)key;
			// The method group binds to the base's virtual RegisterViewDependencies, so overrides
			// are honoured.
			return new DefaultViewResolver(_viewService, viewKey, RegisterViewDependencies);
		}

		/// <summary>
		/// Provides an async item resolver obtained from `IViewServiceAsync`.
		/// </summary>
		/// <param name="identity">The cache identity if any.</param>
		/// <param name="key">The cache key.</param>
		/// <returns>The respective resolver instance.</returns>
		public ItemResolverAsync<IViewCacheItem> GetItemResolverAsync(string identity, IViewCacheKey key)
		{
			var viewKey = (ViewCacheKey)key;
			return new DefaultViewResolverAsync(_viewServiceAsync, viewKey, RegisterViewDependencies);
		}
	}
}
