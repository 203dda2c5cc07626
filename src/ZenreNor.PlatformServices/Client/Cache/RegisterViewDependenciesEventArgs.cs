using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.Client.Cache
{
	/// <summary>
	/// Event arguments for `RegisterViewDependenciesEventArgs`.
	/// </summary>
	public sealed class RegisterViewDependenciesEventArgs : EventArgs
	{
		/// <summary>
		/// Takes from-file type, from-key, to-file type and to-key, in that order.
		/// </summary>
		private readonly Action<string, IViewCacheKey, string, IViewCacheKey> _registerDependency;

		internal string FileType { get; private set; }
		internal IViewCacheKey Key { get; private set; }
		/// <summary>
		/// The view accessor instance which may be used for getting paths.
		/// </summary>
		/// <value>The view accessor instance.</value>
		public ViewCacheAccessorInstance Accessor { get; private set; }
		/// <summary>
		/// The view object being cached.
		/// </summary>
		/// <value>The view object.</value>
		public ViewObject View { get; private set; }

		/// <summary>
		/// Registers a dependency of the view of this event to another view.
		/// </summary>
		/// <param name="toFileType">The dependent file type.</param>
		/// <param name="toKey">The dependent cache key.</param>
		public void RegisterDependency(string toFileType, IViewCacheKey toKey)
		{
			// This view is the "from" side of the dependency.
			_registerDependency(FileType, Key, toFileType, toKey);
		}

		/// <summary>
		/// Registers a dependency to this view from another view.
		/// </summary>
		/// <param name="fromFileType">The file type initiating the dependency.</param>
		/// <param name="fromKey">The cache key initiating the dependency.</param>
		public void RegisterReverseDependency(string fromFileType, IViewCacheKey fromKey)
		{
			// The argument order is swapped so that this view becomes the "to" side.
			_registerDependency(fromFileType, fromKey, FileType, Key);
		}

		/// <summary>
		/// Instantiates the class.
		/// </summary>
		/// <param name="accessor">The view accessor.</param>
		/// <param name="view">The view object.</param>
		/// <param name="fileType">The file type of the view object.</param>
		/// <param name="key">The cache key for the view object.</param>
		/// <param name="registerDependency">The action for adding a view to view dependency.</param>
		public RegisterViewDependenciesEventArgs(ViewCacheAccessorInstance accessor, ViewObject view, string fileType, IViewCacheKey key, Action<string, IViewCacheKey, string, IViewCacheKey> registerDependency)
		{
			Accessor = accessor;
			View = view;
			FileType = fileType;
			Key = key;
			_registerDependency = registerDependency;
		}
    }
}
